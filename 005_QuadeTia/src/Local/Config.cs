/*
 * Static helpers that format a date as day-month-year, read one app setting from the configuration
 * file, and queue a line on the shared Diagnostic log.
 */
using System;
using QuadeTia.Core;

namespace QuadeTia.Local
{
    public static class Config
    {
        public static string IndianDate(DateTime? day)
        {
            if (day != null)
                return day.Value.ToString("dd-MMM-yyyy");
            // A null date is printed as DateTime.MinValue in the same format.
            var thedefault = new DateTime();
            return thedefault.ToString ("dd-MMM-yyyy");
        }

        public static string GetAppSetting(string key)
        {
            string value;
            return AppConfig.Instance.ReadBasicConfigFile().AppSettings.TryGetValue(key, out value) ? value : "";
        }

        public static void WriteEventLog(string appName, string message)
        {
            Diagnostic.Console.Log($"{appName}: {message}");
        }
    }
}
