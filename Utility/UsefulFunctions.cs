using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Utility
{
    public static class UsefulFunctions
    {
        #region Date ranges
        public static DateTime PreviousHour(DateTime t) { return t.AddHours(-1); }

        public static DateTime PreviousDay(DateTime t) { return t.AddDays(-1); }

        public static DateTime Previous7Days(DateTime t) { return t.AddDays(-7); }

        public static DateTime Previous30Days(DateTime t) { return t.AddDays(-30); }

        public static DateTime SinceBOD(DateTime t) { return t.Date; }

        /// <summary>
        /// The start of the week, which begins on the current culture's first day.
        /// </summary>
        public static DateTime SinceBOW(DateTime t)
        {
            int back = (7 + (t.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)) % 7;
            return t.Date.AddDays(-back);
        }

        public static DateTime SinceBOM(DateTime t) { return new DateTime(t.Year, t.Month, 1); }

        public static DateTime SinceBOQ(DateTime t) { return new DateTime(t.Year, (t.Month - 1) / 3 * 3 + 1, 1); }

        public static DateTime SinceBOY(DateTime t) { return new DateTime(t.Year, 1, 1); }
        #endregion

        #region Columns
        public static string ColumnToString(object o)
        {
            return (o == null || o is DBNull) ? "" : o.ToString();
        }

        public static UInt64 ColumnToUInt64(object o)
        {
            return (o == null || o is DBNull) ? 0 : Convert.ToUInt64(o);
        }

        /// <summary>
        /// C time (seconds since 1970-01-01 UTC) to local time.
        /// </summary>
        public static DateTime CTimeToDateTime(UInt64 ct)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(ct).ToLocalTime();
        }
        #endregion

        /// <summary>
        /// Replaces each &lt;%KEY%&gt; token whose key is in the dictionary, ignoring case.
        /// </summary>
        public static string MergeIgnoreCase(string s, Dictionary<string, string> replacements)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            Dictionary<string, string> d = new Dictionary<string, string>(replacements, StringComparer.OrdinalIgnoreCase);
            return Regex.Replace(s, @"<%(\w+)%>", m =>
            {
                string value;
                return d.TryGetValue(m.Groups[1].Value, out value) ? value : m.Value;
            });
        }

        #region Registry
        public static string LoadFromReg(string productKey, string name, string defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(productKey))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }

        public static void SaveToReg(string productKey, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(productKey))
            {
                key.SetValue(name, value ?? "");
            }
        }
        #endregion

        #region Files
        /// <summary>
        /// The binary-serialized object in the file, or null when it cannot be read.
        /// </summary>
        public static object LoadFromFile(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    return new BinaryFormatter().Deserialize(fs);
            }
            catch (Exception e)
            {
                RALRAREXLog.Error(e);
                return null;
            }
        }

        public static void SaveToFile(object o, string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            using (FileStream fs = new FileStream(path, FileMode.Create))
                new BinaryFormatter().Serialize(fs, o);
        }
        #endregion
    }
}
