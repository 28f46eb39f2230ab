/*
 * Checks the QuadeTia.Local.Config helpers: IndianDate formatting, GetAppSetting reading from
 * AppConfig.Instance, and WriteEventLog sending its line into the configured Diagnostic log file.
 */
using System;
using System.IO;
using QuadeTia.Core;
using QuadeTia.Local;
using Xunit;

namespace Tests.QuadeTia
{
    public class LocalConfigTests
    {
        [Fact]
        public void IndianDateFormatsTheDayOrTheDefault()
        {
            Assert.Equal("02-Jan-2020", Config.IndianDate(new DateTime(2020, 1, 2)));
            // A null date formats DateTime.MinValue.
            Assert.Equal("01-Jan-0001", Config.IndianDate(null));
        }

        [Fact]
        public void AppSettingsAreReadFromTheAppConfig()
        {
            // AppConfig.Instance is shared. A GUID key has no earlier value, so the first lookup
            // gives "", and runs do not collide.
            var key = "local-" + Guid.NewGuid();
            Assert.Equal("", Config.GetAppSetting(key));
            AppConfig.Instance.AddSetting(key, "stored");
            Assert.Equal("stored", Config.GetAppSetting(key));
        }

        [Fact]
        public void EventLogLinesReachTheLog()
        {
            var setting = new LogSetting { File = 1, FullFileName = Path.Combine(Path.GetTempPath(), "event-" + Guid.NewGuid() + ".txt") };
            Diagnostic.Console.Configure(setting);
            Config.WriteEventLog("QuadeTia", "event written");

            // The logged line carries the source and message as "source: message".
            Assert.Contains("QuadeTia: event written", DiagnosticTests.WaitForText(setting.FullFileName, "event written"));
        }
    }
}
