/*
 * Loads and saves the application's folder configuration as a JSON file under the user's local
 * application-data folder, and creates the data folders it names. The constructor picks the
 * profile file and the data root through ResetProfileConfig. GetOrCreateBasicConfigFile then reads
 * that file, or builds a new model with InitMainFolders and writes it when the file is missing,
 * deserializes to null, or a reset is requested. The static Instance runs both steps on first
 * access and caches the result in Configuration. ReadBasicConfigFile and AddSetting read the file
 * again on every call and do not use the cached model.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using QuadeTia.Core.Configuration;
using QuadeTia.Core.Data;
using System.Runtime.CompilerServices;

namespace QuadeTia.Core
{
    public class AppConfig
    {
        const string appname = "quadetia";
        const string _data = "data";
        const string _defaultconfig = "basic";

        private string configurationFolder = null;
        private string basicConfigurationFile = null;
        private string rootFolder = null;

        AppFolderModel local = null;
        static AppConfig instance = null;


        public AppFolderModel Configuration {
            get => local; set => local = value; 
        }

        public string RootFolder { 
            get => rootFolder; 
            set => rootFolder = value; 
        }
        
        /// <summary>
        /// The object is created on first access only. Later calls return the same object and its
        /// already loaded Configuration, so edits made to the file afterwards do not show up there.
        /// </summary>
        public static AppConfig Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AppConfig();
                    instance.Configuration = instance.GetOrCreateBasicConfigFile();
                }
                return instance;
            }
        }

        public AppConfig()
        {
            ResetProfileConfig(_defaultconfig);
        }

        /// <summary>
        /// Sets paths only and does not reload Configuration. With the default profile the file is
        /// &lt;LocalApplicationData&gt;/quadetia/basic.json and the data root is &lt;current
        /// directory&gt;/data. Both folders are created if they are absent; the file is not.
        /// </summary>
        public void ResetProfileConfig(string profile= _defaultconfig)
        {
            rootFolder = Path.Combine(Environment.CurrentDirectory, _data);
            EnsureDirectory(rootFolder);

            configurationFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), appname);
            EnsureDirectory(configurationFolder);
            basicConfigurationFile = Path.Combine(configurationFolder, profile + ".json");
        }
        public string EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// With reset set to true, an existing file is ignored and overwritten with fresh defaults
        /// rooted at RootFolder. Whichever model is chosen is also stored as the cached
        /// configuration.
        /// </summary>
        public AppFolderModel GetOrCreateBasicConfigFile(bool reset = false)
        {
            AppFolderModel applicationManager = new AppFolderModel();
            if (File.Exists(basicConfigurationFile) && !reset)
            {
                var jsonData = File.ReadAllText(basicConfigurationFile);
                applicationManager = jsonData.ToInstance<AppFolderModel>();

                // Deserialization produced no model, so the file is rebuilt from defaults, exactly
                // as in the missing-file branch.
                if (applicationManager == null)
                {
                    applicationManager = new AppFolderModel();
                    applicationManager.ApplicationConfigFile = basicConfigurationFile;
                    applicationManager.RootFolder = RootFolder;
                    InitMainFolders(applicationManager, applicationManager.RootFolder);
                    WriteBasicConfigFile(applicationManager);
                }
            }
            else
            {
                applicationManager = new AppFolderModel();
                applicationManager.ApplicationConfigFile = basicConfigurationFile;
                applicationManager.RootFolder = RootFolder;
                InitMainFolders(applicationManager, applicationManager.RootFolder);
                WriteBasicConfigFile(applicationManager);
            }

            local = applicationManager;
            return applicationManager;
        }

        /// <summary>
        /// Re-derives and creates the four subfolders from basic.RootFolder before serializing, so
        /// the saved paths always follow the root. It also sets this object's RootFolder to that
        /// root.
        /// </summary>
        public AppFolderModel WriteBasicConfigFile(AppFolderModel basic)
        {
            InitMainFolders(basic, basic.RootFolder);
            var jsondata = basic.ToJson();
            File.WriteAllText(basicConfigurationFile, jsondata);
            return basic;
        }

        public AppFolderModel ReadBasicConfigFile()
        {
            var jsonData = File.ReadAllText(basicConfigurationFile);
            var setting = jsonData.ToInstance<AppFolderModel>();
            return setting;
        }


        /// <summary>
        /// Reads the current file, sets or replaces the key in AppSettings, and writes the whole
        /// model back. If the file is missing, File.ReadAllText throws.
        /// </summary>
        public string AddSetting(string key, string value)
        {
            var jsonData = File.ReadAllText(basicConfigurationFile);
            var appFolder = jsonData.ToInstance<AppFolderModel>();
            appFolder.AppSettings[key] = value;
            WriteBasicConfigFile(appFolder);

            return value;
        }

        const string _local = "local";
        const string _remote = "remote";
        const string _debug = "development";
        const string _qa = "qa";
        const string _upload = "storage";
        /// <summary>
        /// Example: the root "/x/data" gives /x/data/remote, /x/data/development, /x/data/qa and
        /// /x/data/storage, and each is created if missing.
        /// </summary>
        public void InitMainFolders(AppFolderModel basic, string root)
        {
            RootFolder = root;
            basic.RootFolder = root;
            basic.RemoteRootFolder = Path.Combine(RootFolder, _remote);
            basic.AppRootFolder = Path.Combine(RootFolder, _debug);
            basic.QARootFolder = Path.Combine(RootFolder, _qa);
            basic.StorageRootFolder = Path.Combine(RootFolder, _upload);

            EnsureDirectory(basic.RemoteRootFolder);
            EnsureDirectory(basic.AppRootFolder);
            EnsureDirectory(basic.QARootFolder);
            EnsureDirectory(basic.StorageRootFolder);
        }
    }
}
