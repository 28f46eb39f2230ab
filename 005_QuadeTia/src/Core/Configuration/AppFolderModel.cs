/*
 * Holds an application's config file path and root folder paths, plus a string-to-string settings
 * map that starts empty rather than null but can be replaced through its setter.
 */
using System.Collections.Generic;

namespace QuadeTia.Core.Configuration
{
    public class AppFolderModel
    {
        public string ApplicationConfigFile { get; set; }
        public string RootFolder { get; set; }

        private Dictionary<string, string> appSettings = new Dictionary<string, string>();
        public Dictionary<string, string> AppSettings { get { return appSettings; } set { appSettings = value; } }

        public string RemoteRootFolder { get; set; }
        public string AppRootFolder { get; set; }
        public string QARootFolder { get; set; }
        public string StorageRootFolder { get; set; }
    }
}
