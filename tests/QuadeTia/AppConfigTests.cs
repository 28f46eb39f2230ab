/*
 * Checks that AppConfig writes its settings to a JSON profile file on disk and reads them back,
 * and that a new profile creates its data folders.
 */
using System;
using System.IO;
using QuadeTia.Core;
using Xunit;

namespace Tests.QuadeTia
{
    public class AppConfigTests
    {
        [Fact]
        public void InstanceKeepsItsProfileFileAndSettings()
        {
            var config = AppConfig.Instance;
            var file = config.Configuration.ApplicationConfigFile;
            var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // The shared instance's file sits under the local application data folder, at
            // "quadetia/basic.json".
            Assert.Equal(Path.Combine(local, "quadetia", "basic.json"), file);
            Assert.True(File.Exists(file));

            // The settings file outlives the run, so a GUID key keeps this check clear of values
            // left by earlier runs.
            var key = "test-" + Guid.NewGuid();
            Assert.Equal("on", config.AddSetting(key, "on"));
            Assert.Equal("on", config.ReadBasicConfigFile().AppSettings[key]);
            // A second AppConfig reads the same value, which shows AddSetting saved it to the file
            // and not only in memory.
            Assert.Equal("on", new AppConfig().GetOrCreateBasicConfigFile().AppSettings[key]);
        }

        [Fact]
        public void ANewProfileCreatesTheDataFoldersAndResetEmptiesIt()
        {
            var config = new AppConfig();
            // A new GUID profile name gives each run a fresh profile.
            config.ResetProfileConfig("tests-" + Guid.NewGuid());
            var created = config.GetOrCreateBasicConfigFile();

            var root = Path.Combine(Environment.CurrentDirectory, "data");
            Assert.Equal(root, created.RootFolder);
            foreach (var folder in new[] { "remote", "development", "qa", "storage" })
            {
                Assert.True(Directory.Exists(Path.Combine(root, folder)));
            }

            config.AddSetting("kept", "yes");
            // Passing true rebuilds the file, which drops the "kept" setting, and a later read
            // sees the empty file.
            Assert.Empty(config.GetOrCreateBasicConfigFile(true).AppSettings);
            Assert.Empty(config.ReadBasicConfigFile().AppSettings);

            // An empty file still yields a config, not an error. The file is deleted at the end.
            File.WriteAllText(created.ApplicationConfigFile, "");
            Assert.Equal(created.ApplicationConfigFile, config.GetOrCreateBasicConfigFile().ApplicationConfigFile);
            Assert.NotNull(config.ReadBasicConfigFile());
            File.Delete(created.ApplicationConfigFile);
        }
    }
}
