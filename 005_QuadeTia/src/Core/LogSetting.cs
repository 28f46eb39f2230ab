using System;
using System.IO;
using System.Linq;

namespace QuadeTia.Core
{
    public class LogSetting
    {
        /// <summary>
        /// Returns the next free-looking name without creating the file. The directory defaults to
        /// "./" and is created if missing. Any failure is rethrown wrapped.
        /// </summary>
        public static string CreateFileName(string logpath=null)
        {
            try {
                var now = DateTime.Now.ToString("yyyyMMdd");
                DirectoryInfo di = new DirectoryInfo(logpath??"./");
                if (!di.Exists)
                {
                    di.Create();
                }

                // If two files already match today's yyyyMMdd, the result is
                // "logfile_<yyyyMMdd>_3.txt". The number is based on the file count, so after a
                // deletion it can repeat an existing name.
                var files = di.GetFiles($"*{now}_*.txt");
                var nextnum = files.Count() + 1;
                var fileName = Path.Combine(di.FullName, string.Format("logfile_{0}_{1}.txt", now, nextnum));
                return fileName;
            }
            catch (Exception ex) {
                throw new Exception("Log setting incorrect!", ex);
            }
        }

        /// <summary>
        /// Write Debug Log always
        /// </summary>
        public int Debug { get; set; } = 0;

        /// <summary>
        /// Write Error Log always
        /// </summary>
        public int Error { get; set; } = 0;

        /// <summary>
        /// Write Warning Log always
        /// </summary>
        public int Warning { get; set; } = 0;

        /// <summary>
        /// Write Verbose Log always
        /// </summary>
        public int Verbose { get; set; } = 0;

        /// <summary>
        /// Files creation/write/recycle interval
        /// </summary>
        public int File { get; set; } = 0;

        /// <summary>
        /// Log file full name
        /// </summary>
        public string FullFileName { get; set; } = $"./logfile.txt";

    }

}
