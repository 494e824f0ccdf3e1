using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Utility;
using WorkSureCommon;
using WorkSureConsole;
using Xunit;

// The tests share the settings in the registry, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WorkSure.Tests
{
    /// <summary>
    /// Test databases, folders and the mail server that .ci/run starts.
    /// </summary>
    static class TestData
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "worksure-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A new database file, named in the settings, holding the rows given as
        /// (minutes ago or the DateTime, machine, user, process, title, seconds, URL).
        /// </summary>
        public static WorkSureDatabase NewDatabase(params object[][] rows)
        {
            string path = Path.Combine(NewFolder(), "WorkSure.db3");
            WorkSureConfiguration.DatabaseFile = path;
            WorkSureDatabase wsd = new WorkSureDatabase();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                foreach (object[] row in rows)
                {
                    SQLiteCommand cmd = new SQLiteCommand("insert into WorkSure (eventTime, machine, user, process, title, handle, executionTime, keyStroke, URL) " +
                        "values (@t, @m, @u, @p, @ti, 0, @s, 0, @url)", conn);
                    DateTime t = row[0] is DateTime ? (DateTime)row[0] : DateTime.Now.AddMinutes(-Convert.ToDouble(row[0]));
                    cmd.Parameters.AddWithValue("@t", t.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.AddWithValue("@m", row[1]);
                    cmd.Parameters.AddWithValue("@u", row[2]);
                    cmd.Parameters.AddWithValue("@p", row[3]);
                    cmd.Parameters.AddWithValue("@ti", row[4]);
                    cmd.Parameters.AddWithValue("@s", row[5]);
                    cmd.Parameters.AddWithValue("@url", row.Length > 6 ? row[6] : "");
                    cmd.ExecuteNonQuery();
                }
            }
            return wsd;
        }

        /// <summary>
        /// 10:00 on the last working day (Monday to Friday) before today.
        /// </summary>
        public static DateTime LastWorkingDay
        {
            get
            {
                DateTime day = DateTime.Today.AddDays(-1);
                while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    day = day.AddDays(-1);
                return day.AddHours(10);
            }
        }

        public static string ShippedReport
        {
            get { return Path.Combine(WorkSureConfiguration.CommonReportsFolder, "Activity Details.rdlc"); }
        }

        /// <summary>
        /// The aiosmtpd server's port and mail folder (.ci/run and the README start it).
        /// </summary>
        public static int SmtpPort
        {
            get { return Convert.ToInt32(Environment.GetEnvironmentVariable("WORKSURE_SMTP_PORT") ?? "2525"); }
        }

        public static string MailDir
        {
            get { return Environment.GetEnvironmentVariable("WORKSURE_MAILDIR") ?? "/tmp/worksure-mail"; }
        }

        public static void SetUpMail()
        {
            SMTPPool.SaveSetupUserKey(WorkSureConfiguration.ProductKeyName(), "127.0.0.1", SmtpPort, "", "", "console@worksure.test", "WorkSure console");
        }

        /// <summary>
        /// The text of the first mail that arrives holding the marker, or null after the timeout.
        /// </summary>
        public static string WaitForMail(string marker, int seconds = 20)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                string newMail = Path.Combine(MailDir, "new");
                if (Directory.Exists(newMail))
                {
                    string mail = Directory.GetFiles(newMail).Select(File.ReadAllText).FirstOrDefault(t => t.Contains(marker));
                    if (mail != null)
                        return mail;
                }
                Thread.Sleep(100);
            }
            return null;
        }
    }
}
