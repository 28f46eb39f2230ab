namespace QuadeTia.Core.IO.Models
{
    /// <summary>
    /// A file in a storage backend.
    /// </summary>
    public class ZedFile
    {
    }
}
