/*
 * Tracks a current folder path in BaseFolder, starting from the working directory or a given
 * folder, and moves it up or down one level, returning the new path each time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuadeTia.CDN.Core
{
    public class DiskIO
    {
        public string BaseFolder;
        public DiskIO()
        {
            BaseFolder = Environment.CurrentDirectory;
        }

        public DiskIO(string folder)
        {
            BaseFolder = folder;
        }

        public string OneLevelUp()
        {
            // Example: "/a/b/" trims to "/a/b", splits into "", "a" and "b", drops "b" and rejoins
            // as "/a". A path with a single segment is left unchanged.
            List<string> folders = BaseFolder.TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).ToList();
            if (folders.Count > 1)
                folders.RemoveAt(folders.Count - 1);
            BaseFolder = string.Join(Path.DirectorySeparatorChar.ToString(), folders.ToArray());
            return BaseFolder;
        }

        public string OneLevelDown(string folder)
        {
            BaseFolder = Path.Combine(BaseFolder, folder);
            return BaseFolder;
        }
    }
}
