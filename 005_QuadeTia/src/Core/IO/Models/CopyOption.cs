namespace QuadeTia.Core.IO.Models
{
    /// <summary>
    /// Options a storage backend applies to a copy, folder creation or transfer.
    /// </summary>
    public class CopyOption
    {
    }
}
