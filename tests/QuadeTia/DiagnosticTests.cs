/*
 * Checks the Diagnostic logger. With file output configured, queued lines reach the target file
 * after some delay. LogSetting.CreateFileName numbers the daily log files, WriteToFile writes at
 * once, and a setting without File set writes nothing. Because the queued writes land later,
 * WaitForText polls the file; LocalConfigTests uses it too.
 */
using System;
using System.IO;
using System.Threading;
using QuadeTia.Core;
using Xunit;

namespace Tests.QuadeTia
{
    public class DiagnosticTests
    {
        /// <summary>
        /// The file's text once it holds every expected piece, or after five seconds.
        /// </summary>
        public static string WaitForText(string file, params string[] expected)
        {
            // Starting from "" means a file that never appears yields an empty result instead of
            // null.
            var text = "";
            // Fifty tries with 100 ms sleeps give the five-second limit. The last text read is
            // returned even when incomplete, so the caller's assertions report what is missing.
            for (int i = 0; i < 50; i++)
            {
                text = File.Exists(file) ? File.ReadAllText(file) : "";
                // TrueForAll on an empty array is true, so with no expected pieces the loop stops
                // after the first read.
                if (Array.TrueForAll(expected, x => text.Contains(x))) break;
                Thread.Sleep(100);
            }
            return text;
        }

        [Fact]
        public void ConfiguredLogWritesQueuedLinesToItsFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid());
            // The folder is unique per run, so file numbering starts fresh. Setting File to 1 is
            // what lets queued lines reach the file; the second test shows that a setting without
            // it writes nothing.
            var setting = new LogSetting { File = 1, FullFileName = LogSetting.CreateFileName(folder) };
            Diagnostic.Console.Configure(setting);
            Diagnostic.Console.Log("first line");
            Diagnostic.Console.WriteError("broken");
            Diagnostic.Console.WriteError(new InvalidOperationException("thrown"), false);

            var text = WaitForText(setting.FullFileName, "first line", "broken", "thrown");
            Assert.Contains("first line", text);
            Assert.Contains("broken", text);
            Assert.Contains("thrown", text);
        }

        [Fact]
        public void LogFileNamesAndDirectWrites()
        {
            var folder = Path.Combine(Path.GetTempPath(), "logs-" + Guid.NewGuid());
            var first = LogSetting.CreateFileName(folder);
            // With no log files present, the first name is logfile_ plus the local date as
            // yyyyMMdd plus _1.txt.
            Assert.Equal(Path.Combine(folder, "logfile_" + DateTime.Now.ToString("yyyyMMdd") + "_1.txt"), first);

            var log = new Diagnostic();
            log.WriteToFile(first, "direct");
            // Writing into a folder that does not exist must not throw; the text is just not
            // written.
            log.WriteToFile(Path.Combine(folder, "missing", "x.txt"), "lost");
            Assert.Contains("direct", File.ReadAllText(first));
            // Once _1 exists, CreateFileName returns _2, so the number comes from the files
            // already in the folder.
            Assert.EndsWith("_2.txt", LogSetting.CreateFileName(folder));

            var unconfigured = Path.Combine(folder, "never.txt");
            log.Configure(new LogSetting { FullFileName = unconfigured });
            log.Log("queued only");
            // Allows a background writer time to act before checking that nothing was written.
            Thread.Sleep(1500);
            Assert.False(File.Exists(unconfigured));
        }
    }
}
