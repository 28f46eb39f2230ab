namespace QuadeTia.Core.IO.Models
{
    /// <summary>
    /// A folder in a storage backend.
    /// </summary>
    public class ZedFolder
    {
    }
}
