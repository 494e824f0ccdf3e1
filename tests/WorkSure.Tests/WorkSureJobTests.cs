/*
 * Tests the job settings, date ranges and report runs of WorkSureJob against small generated
 * databases. FilledDatabase and NewJob are shared setup: one supplies two rows whose values
 * exercise CSV quoting, HTML escaping and domain-qualified user names, and the other returns a job
 * with its date range already worked out. The tests cover a save-and-load round trip, every quick,
 * previous and custom date range, three data formats, user filtering and a failing select. The
 * last test runs a changed report definition through a SQLite connection and then checks how the
 * audit table was altered.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using Utility;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class WorkSureJobTests
    {
        /// <summary>
        /// The title "Budget, draft" holds a comma, so CSV output has to quote it. "&lt;Sales&gt;"
        /// has to be escaped in HTML. The two user names sit in different domains.
        /// </summary>
        private static WorkSureDatabase FilledDatabase()
        {
            return TestData.NewDatabase(
                new object[] { 30, "PC01", @"CORP\alice", "winword.exe", "Budget, draft", 600 },
                new object[] { 20, "PC02", @"SALES\bob", "excel.exe", "<Sales>", 300 });
        }

        /// <summary>
        /// The range covers the previous two hours. FigureOutDateRange is called here, so
        /// m_startTime and m_endTime are set before any test runs a report.
        /// </summary>
        private static WorkSureJob NewJob(ReportDataType type)
        {
            WorkSureJob job = new WorkSureJob();
            job.m_reportPath = TestData.ShippedReport;
            job.m_rangeType = ReportDateRangeType.PreviousRange;
            job.m_previousRangeType = PreviousType.Hour;
            job.m_previousAmount = 2;
            job.m_reportType = type;
            job.FigureOutDateRange();
            return job;
        }

        [Fact]
        public void SavedJobLoadsBackWithItsSettings()
        {
            WorkSureJob job = new WorkSureJob();
            job.m_jobName = "Weekly";
            job.m_reportPath = TestData.ShippedReport;
            job.m_rangeType = ReportDateRangeType.CustomRange;
            job.m_customRangeStartDate = new DateTime(2026, 1, 2, 3, 4, 5);
            job.m_reportType = ReportDataType.Excel;
            job.m_emailList.Add("a@worksure.test");
            job.m_schedule = Days.Saturday | Days.Sunday;
            job.m_userFilter = "bob*";
            job.m_outputFolder = "/tmp/out";
            string path = Path.Combine(TestData.NewFolder(), "weekly.job");
            // Load reads the settings into a fresh job, so each field asserted below must survive
            // the file. The loaded job is also expected to record the path it was read from.
            job.Save(path);

            WorkSureJob loaded = new WorkSureJob();
            loaded.Load(path);
            Assert.Equal("Weekly", loaded.m_jobName);
            Assert.Equal(TestData.ShippedReport, loaded.m_reportPath);
            Assert.Equal(ReportDateRangeType.CustomRange, loaded.m_rangeType);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), loaded.m_customRangeStartDate);
            Assert.Equal(ReportDataType.Excel, loaded.m_reportType);
            Assert.Equal(new[] { "a@worksure.test" }, loaded.m_emailList);
            Assert.Equal(Days.Saturday | Days.Sunday, loaded.m_schedule);
            Assert.Equal("bob*", loaded.m_userFilter);
            Assert.Equal("/tmp/out", loaded.m_outputFolder);
            Assert.Equal(path, loaded.m_jobPath);
        }

        [Fact]
        public void EachDateRangeTypeGivesItsStartAndEnd()
        {
            WorkSureJob job = new WorkSureJob();
            DateTime now = DateTime.Now;
            // Entry i is the expected start for (ReportDateRange)i, so this order must follow the
            // enum's values. For the week start, a Monday-first culture on a Wednesday gives (7 +
            // 3 - 1) % 7 = 2 days back. For the quarter start, month 8 gives (8 - 1) / 3 * 3 + 1 =
            // 7, which is July.
            Func<DateTime, DateTime>[] quickStarts =
            {
                t => t.AddHours(-1), t => t.AddDays(-1), t => t.AddDays(-7), t => t.AddDays(-30), t => t.Date,
                t => t.Date.AddDays(-((7 + t.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek) % 7)),
                t => new DateTime(t.Year, t.Month, 1),
                t => new DateTime(t.Year, (t.Month - 1) / 3 * 3 + 1, 1), t => new DateTime(t.Year, 1, 1)
            };
            job.m_rangeType = ReportDateRangeType.QuickRange;
            for (int i = 0; i < quickStarts.Length; i++)
            {
                job.m_quickDateRange = (ReportDateRange)i;
                job.FigureOutDateRange();
                // The expected start comes from now, which was read before FigureOutDateRange ran.
                // The job's clock can only be later, so up to five seconds are allowed after it.
                Assert.InRange((job.m_startTime - quickStarts[i](now)).TotalSeconds, -1, 5);
                Assert.InRange((job.m_endTime - now).TotalSeconds, -1, 5);
            }

            job.m_rangeType = ReportDateRangeType.PreviousRange;
            job.m_previousAmount = 3;
            // The expected starts follow PreviousType in the order hour, day, week, month, year.
            // Three weeks is 21 days.
            Func<DateTime, DateTime>[] previousStarts = { t => t.AddHours(-3), t => t.AddDays(-3), t => t.AddDays(-21), t => t.AddMonths(-3), t => t.AddYears(-3) };
            for (int i = 0; i < previousStarts.Length; i++)
            {
                job.m_previousRangeType = (PreviousType)i;
                job.FigureOutDateRange();
                // The start is compared with the job's own end time rather than now, so the gap
                // should be exact apart from rounding.
                Assert.InRange((job.m_startTime - previousStarts[i](job.m_endTime)).TotalSeconds, -1, 1);
            }

            job.m_rangeType = ReportDateRangeType.CustomRange;
            job.m_customRangeStartDate = new DateTime(2025, 5, 1);
            job.m_customRangeEndDate = new DateTime(2025, 6, 1);
            job.FigureOutDateRange();
            Assert.Equal(new DateTime(2025, 5, 1), job.m_startTime);
            Assert.Equal(new DateTime(2025, 6, 1), job.m_endTime);
        }

        /// <summary>
        /// Each row gives a format, the file extension expected from RunReport and a fragment
        /// proving that format's quoting or escaping.
        /// </summary>
        [Theory]
        [InlineData(ReportDataType.XML, ".xml", "<Process>winword.exe</Process>")]
        [InlineData(ReportDataType.CSV, ".csv", "\"Budget, draft\"")]
        [InlineData(ReportDataType.HTML40, ".htm", "<td>&lt;Sales&gt;</td>")]
        public void JobWritesEachDataFormat(ReportDataType type, string extension, string expected)
        {
            WorkSureDatabase wsd = FilledDatabase();
            string output = NewJob(type).RunReport(wsd);
            Assert.Equal(extension, Path.GetExtension(output));
            string text = File.ReadAllText(output);
            Assert.Contains(expected, text);
            Assert.Contains(@"CORP\alice", text);    // two domains: the user names keep them
        }

        [Fact]
        public void UserFilterAndBadSelectAreHandled()
        {
            WorkSureDatabase wsd = FilledDatabase();
            WorkSureJob job = NewJob(ReportDataType.CSV);
            // The filter lists comma-separated patterns in which ? stands for one character.
            // Lower-case "sales" must still match SALES\bob. "nobody" matches no row.
            job.m_userFilter = "sales\\b?b, nobody";
            string text = File.ReadAllText(job.RunReport(wsd));
            Assert.Contains("excel.exe", text);
            Assert.DoesNotContain("winword.exe", text);

            // An unknown table makes the query fail. RunReport is expected to return an empty path
            // instead of throwing.
            job.m_sqlOverRide = "Select nothing from Nowhere <%WHERE%> 1 = 1";
            Assert.Equal("", job.RunReport(wsd));
        }

        [Fact]
        public void ReaderReportRunsOnAuditRecords()
        {
            string folder = TestData.NewFolder();
            // The shipped report's query is stored XML-escaped, so the search text uses &lt; and
            // &gt;. It is swapped for a plain select on AuditRecords.
            string definition = File.ReadAllText(TestData.ShippedReport).Replace(
                "Select DateTime(eventTime) Time, machine Machine, user userName, process Process, title Title, executionTime Seconds from WorkSure &lt;%WHERE%&gt; process &lt;&gt; 'Idle' order by eventTime",
                "Select userName, action from [AuditRecords]");
            string report = Path.Combine(folder, "audit.rdlc");
            File.WriteAllText(report, definition);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(folder, "audit.db3")))
            {
                conn.Open();
                new SQLiteCommand("create table AuditRecords (eventTime text, userName text, action text)", conn).ExecuteNonQuery();
                SQLiteCommand insert = new SQLiteCommand("insert into AuditRecords values (@t, @u, @a)", conn);
                // The row is five minutes old, which is inside NewJob's two-hour range.
                insert.Parameters.AddWithValue("@t", DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss"));
                insert.Parameters.AddWithValue("@u", "alice");
                insert.Parameters.AddWithValue("@a", "opened Budget.docx");
                insert.ExecuteNonQuery();

                foreach (ReportDataType type in new[] { ReportDataType.PDF, ReportDataType.CSV })
                {
                    WorkSureJob job = NewJob(type);
                    job.m_reportPath = report;
                    string text = File.ReadAllText(job.RunReportWithReader(conn));
                    // In both PDF and CSV output, the user name and action are expected to appear
                    // separated by a tab.
                    Assert.Contains("alice\topened Budget.docx", text);
                }
                // AuditRecords was created without a RequestTime column, so the reader runs are
                // expected to have added it.
                DataTable columns = conn.GetSchema("Columns", new[] { null, null, "AuditRecords" });
                Assert.Contains("RequestTime", columns.Rows.Cast<DataRow>().Select(r => (string)r["COLUMN_NAME"]));
            }
        }
    }
}
