/*
 * Exercises ModifySQL, which inserts a start-of-range condition on eventTime into report queries.
 * It also exercises the URL, working-hours, calendar and formatting functions that
 * WorkSureDatabase makes callable from SQL. Every query runs through RunQuery on a fresh empty
 * database, and the test reads back the first cell of the result.
 */
using System;
using System.Data;
using Utility;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    public class SqlRulesTests
    {
        /// <summary>
        /// RunQuery signals failure by returning null and filling msg. The assertion puts both the
        /// SQL and that message into the failure text, then returns row 0, column 0.
        /// </summary>
        private static object Scalar(WorkSureDatabase wsd, string sql)
        {
            string msg = "";
            DataTable dt = wsd.RunQuery(sql, ref msg);
            Assert.True(dt != null, sql + ": " + msg);
            return dt.Rows[0][0];
        }

        [Fact]
        public void ModifySqlLimitsEachRangeWhereTheReportsStartIt()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            WorkSureJob job = new WorkSureJob();
            // Visits each quick range from SinceBeginningOfHour up to, but not including,
            // CustomRange.
            for (ReportDateRange range = ReportDateRange.SinceBeginningOfHour; range < ReportDateRange.CustomRange; range++)
            {
                job.m_quickDateRange = range;
                // Fills m_startTime with the job's own start for this range, which is compared
                // below with the SQL boundary.
                job.FigureOutQuickDateRange();
                // The subselect yields one row whose eventTime is the placeholder, and ModifySQL
                // must insert its where before the order by. With a literal two seconds before the
                // job's start the count must be 0, and two seconds after it must be 1. This shows
                // the SQL boundary agrees with the job's start within that margin.
                string sql = WorkSureConsoleCommon.ModifySQL("Select count(*) from (Select @start eventTime) order by 1", range);
                Assert.Contains(" where eventTime >= datetime(", sql);
                foreach (int seconds in new[] { -2, 2 })
                {
                    string start = job.m_startTime.AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm:ss");
                    Assert.Equal(seconds > 0 ? 1L : 0L, Scalar(wsd, sql.Replace("@start", "'" + start + "'")));
                }
            }

            // An existing where is kept: the new condition is parenthesised and ANDed in front of
            // it, and the limit stays at the end.
            Assert.Equal("Select * from WorkSure where (eventTime >= datetime('now','localtime','-1 hours')) and user = 'a' limit 5",
                WorkSureConsoleCommon.ModifySQL("Select * from WorkSure where user = 'a' limit 5", ReportDateRange.SinceBeginningOfHour));
            // With no where clause, one is inserted before group by. CustomRange leaves the query
            // unchanged.
            Assert.Equal("Select user from WorkSure where eventTime >= datetime('now','localtime','start of year') group by user",
                WorkSureConsoleCommon.ModifySQL("Select user from WorkSure group by user", ReportDateRange.SinceBeginningOfYear));
            Assert.Equal("Select * from WorkSure", WorkSureConsoleCommon.ModifySQL("Select * from WorkSure", ReportDateRange.CustomRange));
        }

        [Fact]
        public void UrlFunctionsFindTheDomainAndTheSocialSites()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            // The domain is lowercased with the scheme, the path and a leading www removed. A bare
            // host is kept as given, and empty or unparseable input gives "".
            Assert.Equal("example.com", Scalar(wsd, "Select DomainFromUrl('HTTPS://WWW.Example.com/a?b=1')"));
            Assert.Equal("mail.example.com", Scalar(wsd, "Select DomainFromUrl('mail.example.com/inbox')"));
            Assert.Equal("", Scalar(wsd, "Select DomainFromUrl('')"));
            Assert.Equal("", Scalar(wsd, "Select DomainFromUrl('::not a url::')"));
            Assert.Equal("m.youtube.com", Scalar(wsd, "Select SocialDomainFromUrl('http://m.youtube.com/watch')"));
            Assert.Equal("linkedin.com", Scalar(wsd, "Select SocialDomainFromUrl('https://www.linkedin.com/in/x')"));
            Assert.Equal("", Scalar(wsd, "Select SocialDomainFromUrl('http://notfacebook.com/')"));
        }

        [Fact]
        public void TimeFunctionsFollowTheWorkingHoursAndTheCalendar()
        {
            WorkSureDatabase wsd = TestData.NewDatabase();
            // 2026-12-11 is a Friday; working hours are 8:00 to 17:00 by default.
            Assert.Equal(1L, Scalar(wsd, "Select IsDuringWorkingHours('2026-12-11 08:00:00')"));
            // 17:00 itself falls outside, so the working period is half-open. The next call is on
            // the following day, a Saturday.
            Assert.Equal(0L, Scalar(wsd, "Select IsDuringWorkingHours('2026-12-11 17:00:00')"));
            Assert.Equal(0L, Scalar(wsd, "Select IsDuringWorkingHours('2026-12-12 10:00:00')"));
            // Friday 16:30 to 17:00, then Monday 8:00 to 16:30.
            Assert.Equal(1800.0 + 30600.0, Convert.ToDouble(Scalar(wsd, "Select SecSpanInWorkingHours('2026-12-11 16:30:00', 3 * 86400)")));
            // The hour starting at 9:00 is marked, while the hour starting at 16:30 runs past
            // 17:00 and is not.
            Assert.Equal("*", Scalar(wsd, "Select WorkingDayStar('2026-12-11 09:00:00', 3600)"));
            Assert.Equal("", Scalar(wsd, "Select WorkingDayStar('2026-12-11 16:30:00', 3600)"));
            // 3725.6 seconds is 1 hour, 2 minutes and 5.6 seconds, and the fraction is dropped.
            Assert.Equal("1:02:05", Scalar(wsd, "Select SecondsToShortSpan(3725.6)"));
            // A Sunday gives 0. DOY counts from 1, so the last day of a leap year is 366, and
            // DaysSince2000 ignores the time of day.
            Assert.Equal(0L, Scalar(wsd, "Select DOW('2026-12-13 10:00:00')"));
            Assert.Equal(366L, Scalar(wsd, "Select DOY('2024-12-31 10:00:00')"));
            Assert.Equal(9841L, Scalar(wsd, "Select DaysSince2000('2026-12-11 23:59:59')"));
            Assert.Equal(12L, Scalar(wsd, "Select Month('2026-12-11 23:59:59')"));
            Assert.Equal(23L, Scalar(wsd, "Select Hour('2026-12-11 23:59:59')"));
            // Trunc cuts toward zero: 3.789 becomes 3.7, not 3.8, and -3.7 becomes -3, not -4.
            Assert.Equal(3.7, Convert.ToDouble(Scalar(wsd, "Select Trunc(3.789, 1)")));
            Assert.Equal(-3.0, Convert.ToDouble(Scalar(wsd, "Select Trunc(-3.7)")));
        }
    }
}
