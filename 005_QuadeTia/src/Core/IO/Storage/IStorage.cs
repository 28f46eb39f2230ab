/*
 * Describes a storage backend: copying files and creating folders under a CopyOption, listing
 * drives, folders and files as Zed models, and moving data between local files and remote paths,
 * where both transfer methods return a long.
 */
using System.Collections.Generic;
using QuadeTia.Core.IO.Models;

namespace QuadeTia.Core.IO.Storage
{
    public interface IStorage
    {
        string CopyFile(string source, string destination, CopyOption option);
        string CreateFolder(string destination, CopyOption option);
        List<ZedDrive> GetDrives();
        ZedFolder ToDirectory(string root);
        ZedFile ToFile(string root);
        List<ZedFolder> GetDirectories(ZedFolder root);
        List<ZedFile> GetFiles(ZedFolder root);
        List<ZedFile> GetAllFiles(ZedFolder root);
        long DownloadToLocalFile(string source, string localfile, CopyOption option);
        long UploadToRemotelFile(string localfile, string destination, CopyOption option);
    }
}
