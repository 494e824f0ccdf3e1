/*
 * Runs the console's report command end to end and checks what it prints, the exit code it leaves,
 * the file it writes and the mail it sends. Each test builds a fresh SQLite database of activity
 * rows and saves job files in a temporary folder. It then passes the job paths to RunAReport as if
 * they were command-line arguments. The first test follows a job through to its output file and to
 * a local SMTP sink. The second covers disabled jobs, jobs not scheduled for today, a missing job
 * file and an empty argument list.
 */
using System;
using System.IO;
using System.Linq;
using RunReport;
using Utility;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class RunReportTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter so the command's printed text can be returned. The
        /// finally block puts the real writer back even when Run throws, so later tests don't write
        /// into this buffer.
        /// </summary>
        private static string Run(params string[] args)
        {
            TextWriter stdout = Console.Out;
            StringWriter sw = new StringWriter();
            Console.SetOut(sw);
            try
            {
                // ExitCode is process-wide state, so it is reset first; otherwise a value left by
                // an earlier call would reach the next assertion.
                Environment.ExitCode = 0;
                new RunAReport(args).Run();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return sw.ToString();
        }

        /// <summary>
        /// Builds a job that is scheduled on all seven days, uses the shipped report and covers the
        /// range since the start of today. It is saved at once as "&lt;name&gt;.job" in the folder.
        /// Callers change fields, call the parameterless Save again and pass m_jobPath to the
        /// command.
        /// </summary>
        private static WorkSureJob NewJob(string folder, string name)
        {
            WorkSureJob job = new WorkSureJob();
            job.m_jobName = name;
            job.m_reportPath = TestData.ShippedReport;
            job.m_rangeType = ReportDateRangeType.QuickRange;
            job.m_quickDateRange = ReportDateRange.SinceBeginningOfDay;
            job.m_schedule = Days.Monday | Days.Tuesday | Days.Wednesday | Days.Thursday | Days.Friday | Days.Saturday | Days.Sunday;
            job.Save(Path.Combine(folder, name + ".job"));
            return job;
        }

        [Fact]
        public void SavedJobRunsAndItsOutputIsMailed()
        {
            // The row from 3000 minutes ago lies more than two days back, before the start of
            // today, so the date range must drop it. The Idle row falls inside the range and is
            // left to the report's own condition.
            TestData.NewDatabase(
                new object[] { 30, "PC01", @"CORP\alice", "winword.exe", "Budget.docx", 600 },
                new object[] { 20, "PC02", @"CORP\bob", "excel.exe", "Sales.xlsx", 300 },
                new object[] { 10, "PC02", @"CORP\bob", "Idle", "", 900 },
                new object[] { 3000, "PC03", @"CORP\carol", "notepad.exe", "Old.txt", 60 });
            TestData.SetUpMail();
            string folder = TestData.NewFolder();
            // The GUID makes the name a unique marker, so WaitForMail can't match mail that
            // earlier runs left in the shared mail folder.
            WorkSureJob job = NewJob(folder, "Daily activity " + Guid.NewGuid().ToString("N"));
            job.m_emailList.Add("boss@worksure.test");
            job.m_outputFolder = Path.Combine(folder, "out");
            job.Save();

            string printed = Run(job.m_jobPath);

            Assert.Equal(0, Environment.ExitCode);
            // Single() also asserts that exactly one output file was written.
            string output = Directory.GetFiles(job.m_outputFolder).Single();
            Assert.Contains(output, printed);
            string text = File.ReadAllText(output);
            // Cuts the text at the column header so the checks below see only the data rows.
            // Substring throws if the header is missing, because IndexOf then returns -1.
            text = text.Substring(text.IndexOf("Time\tMachine\tuserName"));   // the rows
            Assert.Contains("winword.exe", text);
            Assert.Contains("excel.exe", text);
            Assert.DoesNotContain("Idle", text);          // the report's own condition
            Assert.DoesNotContain("notepad.exe", text);   // outside the date range
            Assert.DoesNotContain("CORP", text);          // one domain: user names only
            Assert.DoesNotContain("<%", text);            // the sub-header's dates are merged
            string mail = TestData.WaitForMail(job.m_jobName);
            Assert.NotNull(mail);
            Assert.Contains("boss@worksure.test", mail);
        }

        [Fact]
        public void DisabledUnscheduledAndMissingJobsAreNotRun()
        {
            TestData.NewDatabase(new object[] { 5, "PC01", "alice", "winword.exe", "Budget.docx", 60 });
            string folder = TestData.NewFolder();
            WorkSureJob disabled = NewJob(folder, "Disabled");
            disabled.m_bEnabled = false;
            disabled.Save();
            WorkSureJob notToday = NewJob(folder, "NotToday");
            // The expression maps today's DayOfWeek onto a shift of 0 for Monday through 6 for
            // Sunday (Sunday is 0, so (0+6)%7 = 6). It then clears that bit from the schedule.
            notToday.m_schedule &= ~(Days)(1 << (((int)DateTime.Now.DayOfWeek + 6) % 7));
            notToday.Save();

            string printed = Run(disabled.m_jobPath, notToday.m_jobPath);
            Assert.Contains("Disabled: skipped, the job is disabled", printed);
            Assert.Contains("NotToday: skipped, the job is not scheduled", printed);
            Assert.Equal(0, Environment.ExitCode);

            // A path with no job file behind it must set exit code 1.
            Run(Path.Combine(folder, "missing.job"));
            Assert.Equal(1, Environment.ExitCode);

            printed = Run();
            Assert.Contains("Usage", printed);
            Assert.Equal(1, Environment.ExitCode);
        }
    }
}
