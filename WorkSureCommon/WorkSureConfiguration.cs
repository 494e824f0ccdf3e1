using System;
using System.IO;
using Utility;

namespace WorkSureCommon
{
    /// <summary>
    /// The console's settings, kept in the current user's registry under ProductKeyName(), each
    /// with its default.
    /// </summary>
    public static class WorkSureConfiguration
    {
        public const string ProductName = "WorkSure";
        public const string RootProductName = "WorkSure";

        public static string ProductKeyName()
        {
            return @"Software\DorleMex Software\WorkSure";
        }

        private static string Get(string name, string defaultValue)
        {
            return UsefulFunctions.LoadFromReg(ProductKeyName(), name, defaultValue);
        }

        private static int GetInt(string name, int defaultValue)
        {
            int i;
            return int.TryParse(Get(name, ""), out i) ? i : defaultValue;
        }

        private static void Set(string name, object value)
        {
            UsefulFunctions.SaveToReg(ProductKeyName(), name, Convert.ToString(value));
        }

        /// <summary>
        /// The folder of the user's own files: caches, queries, report definitions.
        /// </summary>
        private static string UserDataFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DorleMex Software", ProductName); }
        }

        public static string DatabaseFile
        {
            get { return Get("DatabaseFile", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DorleMex Software", ProductName, "WorkSure.db3")); }
            set { Set("DatabaseFile", value); }
        }

        public static int MaxRecordsToQuery
        {
            get { return GetInt("MaxRecordsToQuery", 100000); }
        }

        public static string ReportsTagline
        {
            get { return Get("ReportsTagline", ProductName); }
        }

        /// <summary>
        /// The report definitions shipped with the console.
        /// </summary>
        public static string CommonReportsFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports"); }
        }
    }
}
