using System;

namespace QuadeTia.Local
{
    public static class Config
    {
        public static string IndianDate(DateTime? day)
        {
            if (day != null)
                return day.Value.ToString("dd-MMM-yyyy");
            var thedefault = new DateTime();
            return thedefault.ToString ("dd-MMM-yyyy");
        }

        public static string GetAppSetting(string key)
        {
            return "";
        }

        public static void WriteEventLog(string appName, string message)
        {
        }
    }
}
