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
            get { return Get("CommonReportsFolder", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports")); }
            set { Set("CommonReportsFolder", value); }
        }

        /// <summary>
        /// The user's own report definitions, which replace shipped ones of the same name.
        /// </summary>
        public static string UsersReportsFolder
        {
            get { return Get("UsersReportsFolder", Path.Combine(UserDataFolder, "Reports")); }
            set { Set("UsersReportsFolder", value); }
        }

        public static string ReportConfigCache
        {
            get { return Path.Combine(UserDataFolder, "ReportConfigs.cache"); }
        }

        public static string UserReportConfigCache
        {
            get { return Path.Combine(UserDataFolder, "UserReportConfigs.cache"); }
        }

        /// <summary>
        /// The named queries, a List&lt;TwoStrings&gt; of name and SQL.
        /// </summary>
        public static string QueriesFile
        {
            get { return Get("QueriesFile", Path.Combine(UserDataFolder, "Queries.dat")); }
            set { Set("QueriesFile", value); }
        }

        public static string QueriesForum
        {
            get { return Get("QueriesForum", "http://www.vendor-site.example/forum/queries"); }
        }

        /// <summary>
        /// The report site: its index.txt lists the report definitions to download.
        /// </summary>
        public static string DownloadReportPath
        {
            get { return Get("DownloadReportPath", "http://www.vendor-site.example/reports/"); }
            set { Set("DownloadReportPath", value); }
        }

        public static bool ProxyEnabled
        {
            get { return Get("ProxyEnabled", "False") == "True"; }
            set { Set("ProxyEnabled", value); }
        }

        public static string ProxyAddress
        {
            get { return Get("ProxyAddress", ""); }
            set { Set("ProxyAddress", value); }
        }

        public static int ProxyPort
        {
            get { return GetInt("ProxyPort", 8080); }
            set { Set("ProxyPort", value); }
        }

        /// <summary>
        /// The date range (a ReportDateRange) of the dashboard and the Interactive view.
        /// </summary>
        public static int InteractiveDataRange
        {
            get { return GetInt("InteractiveDataRange", (int)ReportDateRange.SinceBeginningOf7Days); }
            set { Set("InteractiveDataRange", value); }
        }

        /// <summary>
        /// Minutes between two reloads of the dashboard.
        /// </summary>
        public static int DashboardUpdateRate
        {
            get { return GetInt("DashboardUpdateRate", 10); }
        }

        public static string ChartPaletteName
        {
            get { return Get("ChartPaletteName", "Office"); }
        }

        /// <summary>
        /// Working hours are Monday to Friday between these times, by default 8:00 to 17:00.
        /// </summary>
        public static TimeSpan WorkingHoursStart
        {
            get { TimeSpan t; return TimeSpan.TryParse(Get("WorkingHoursStart", ""), out t) ? t : new TimeSpan(8, 0, 0); }
        }

        public static TimeSpan WorkingHoursEnd
        {
            get { TimeSpan t; return TimeSpan.TryParse(Get("WorkingHoursEnd", ""), out t) ? t : new TimeSpan(17, 0, 0); }
        }

        /// <summary>
        /// The port that the agents on the monitored machines listen on.
        /// </summary>
        public static int AgentPort
        {
            get { return GetInt("AgentPort", 8733); }
            set { Set("AgentPort", value); }
        }

        /// <summary>
        /// The mobile registration service.
        /// </summary>
        public static string AtomServiceAddress
        {
            get { return Get("AtomServiceAddress", "http://atoms.dorlemex.com/AtomService.asmx"); }
            set { Set("AtomServiceAddress", value); }
        }

        /// <summary>
        /// This installation's key at the mobile registration service, made at first use.
        /// </summary>
        public static string AtomKey
        {
            get
            {
                string key = Get("AtomKey", "");
                if (key.Length == 0)
                {
                    key = Guid.NewGuid().ToString("N");
                    Set("AtomKey", key);
                }
                return key;
            }
        }

        public static string CellNumber
        {
            get { return Get("CellNumber", ""); }
            set { Set("CellNumber", value); }
        }
    }
}
