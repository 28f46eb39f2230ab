namespace QuadeTia.Core.IO.Models
{
    /// <summary>
    /// A drive or root that a storage backend offers.
    /// </summary>
    public class ZedDrive
    {
    }
}
