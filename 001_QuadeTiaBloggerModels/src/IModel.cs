/*
 * Contract for stored items: location getters (domain, folder, subfolder, path), a file name, an
 * ID and a delay check.
 */
namespace QuadeTia.Blogger.Models
{
    public interface IModel
    {
        string GetDomain();
        string GetFolder();
        string GetSubFolder();
        string GetPath();
        string FileName { get; set; }
        string ID { get; set; }
        bool IsDelayed();
    }
}
