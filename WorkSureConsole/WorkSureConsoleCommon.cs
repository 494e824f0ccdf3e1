using System.Globalization;
using System.Text.RegularExpressions;
using Utility;

namespace WorkSureConsole
{
    public static class WorkSureConsoleCommon
    {
        /// <summary>
        /// The start of the range as a SQLite date expression, made of SQLite's own modifiers;
        /// each range starts where WorkSureJob.FigureOutQuickDateRange starts it.
        /// </summary>
        private static string RangeStart(ReportDateRange range)
        {
            switch (range)
            {
                case ReportDateRange.SinceBeginningOfHour:
                    return "datetime('now','localtime','-1 hours')";
                case ReportDateRange.SinceBeginningOfDay:
                    return "datetime('now','localtime','-1 days')";
                case ReportDateRange.SinceBeginningOf7Days:
                    return "datetime('now','localtime','-7 days')";
                case ReportDateRange.SinceBeginningOf30Days:
                    return "datetime('now','localtime','-30 days')";
                case ReportDateRange.SinceBeginningOfDay12Hour:
                    return "datetime('now','localtime','start of day')";
                case ReportDateRange.SinceBeginningOfWeek:
                    // Back to the culture's first day of the week, today included.
                    return string.Format("datetime('now','localtime','start of day','-6 days','weekday {0}')",
                        (int)CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek);
                case ReportDateRange.SinceBeginningOfMonth:
                    return "datetime('now','localtime','start of month')";
                case ReportDateRange.SinceBeginningOfQuarter:
                    return "datetime('now','localtime','start of month','-' || ((strftime('%m','now','localtime') - 1) % 3) || ' months')";
                case ReportDateRange.SinceBeginningOfYear:
                    return "datetime('now','localtime','start of year')";
            }
            return null;
        }

        /// <summary>
        /// The SQL limited to the events of the date range: "(eventTime >= START) and " after the
        /// first where, or " where eventTime >= START" before group by, order by or limit, or at
        /// the end. A custom range leaves the SQL as it is.
        /// </summary>
        public static string ModifySQL(string sql, ReportDateRange range)
        {
            string start = RangeStart(range);
            if (start == null)
                return sql;

            Match where = Regex.Match(sql, @"\bwhere\s+", RegexOptions.IgnoreCase);
            if (where.Success)
                return sql.Insert(where.Index + where.Length, "(eventTime >= " + start + ") and ");

            Match tail = Regex.Match(sql, @"\s+(group\s+by|order\s+by|limit)\b", RegexOptions.IgnoreCase);
            int at = tail.Success ? tail.Index : sql.TrimEnd().TrimEnd(';').Length;
            return sql.Insert(at, " where eventTime >= " + start);
        }
    }
}
