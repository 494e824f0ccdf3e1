using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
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

        /// <summary>
        /// For example "1 h 2 min 5 s"; the leading zero parts are left out.
        /// </summary>
        public static string TimeSpanToPrettyString(TimeSpan ts)
        {
            string s = "";
            if (ts.Days > 0)
                s += ts.Days + " d ";
            if (s.Length > 0 || ts.Hours > 0)
                s += ts.Hours + " h ";
            if (s.Length > 0 || ts.Minutes > 0)
                s += ts.Minutes + " min ";
            return s + ts.Seconds + " s";
        }

        #region Checked list boxes
        /// <summary>
        /// Fills the list from "name=1;name=0" (checked, unchecked); a name alone is checked.
        /// </summary>
        public static void StringToCheckedListBox(CheckedListBox clb, string s)
        {
            clb.Items.Clear();
            foreach (string item in s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split('=');
                clb.Items.Add(parts[0], parts.Length < 2 || parts[1] != "0");
            }
        }

        public static string CheckedListBoxToString(CheckedListBox clb)
        {
            return string.Join(";", Enumerable.Range(0, clb.Items.Count)
                .Select(i => clb.Items[i] + "=" + (clb.GetItemChecked(i) ? "1" : "0")));
        }
        #endregion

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

        public static string LoadFileToString(string path)
        {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// The last write time of the newest file in the folder that matches the pattern;
        /// DateTime.MinValue when there is none or no such folder.
        /// </summary>
        public static DateTime NewestFile(string folder, string pattern)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return DateTime.MinValue;
            return Directory.GetFiles(folder, pattern).Select(File.GetLastWriteTime)
                .DefaultIfEmpty(DateTime.MinValue).Max();
        }

        /// <summary>
        /// Copies the files that match the pattern, those of the subfolders too, into the
        /// destination, keeping their places below it.
        /// </summary>
        public static void CopyFolder(string source, string destination, string pattern, bool overwrite)
        {
            foreach (string file in Directory.GetFiles(source, pattern, SearchOption.AllDirectories))
            {
                string target = Path.Combine(destination, file.Substring(source.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, overwrite);
            }
        }
        #endregion
    }
}
