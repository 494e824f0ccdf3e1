using System;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using WorkSureCommon;

namespace WorkSureConsole
{
    /// <summary>
    /// What the SQL functions share: reading eventTime and the seconds.
    /// </summary>
    internal static class SQLFunctionSupport
    {
        /// <summary>
        /// The eventTime text (local time, yyyy-MM-dd HH:mm:ss) as a DateTime; null when unreadable.
        /// </summary>
        public static DateTime? EventTime(object o)
        {
            DateTime t;
            if (o is string && DateTime.TryParseExact((string)o, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
                return t;
            return null;
        }

        public static double Seconds(object o)
        {
            return (o == null || o is DBNull) ? 0 : Convert.ToDouble(o, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A function of the working hours: Monday to Friday, between the working hours' start and
    /// end, as the settings were when the connection opened.
    /// </summary>
    internal abstract class WorkingHoursFunction : SQLiteFunction
    {
        private readonly TimeSpan m_from = WorkSureConfiguration.WorkingHoursStart;
        private readonly TimeSpan m_to = WorkSureConfiguration.WorkingHoursEnd;

        protected bool IsDuring(DateTime t)
        {
            return t.DayOfWeek != DayOfWeek.Saturday && t.DayOfWeek != DayOfWeek.Sunday
                && t.TimeOfDay >= m_from && t.TimeOfDay < m_to;
        }

        /// <summary>
        /// The seconds of [start, start + seconds) that fall inside working hours.
        /// </summary>
        protected double SecondsInWorkingHours(DateTime start, double seconds)
        {
            DateTime end = start.AddSeconds(seconds);
            double inside = 0;
            for (DateTime day = start.Date; day < end; day = day.AddDays(1))
            {
                if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
                    continue;
                DateTime a = new DateTime(Math.Max(start.Ticks, (day + m_from).Ticks));
                DateTime b = new DateTime(Math.Min(end.Ticks, (day + m_to).Ticks));
                if (b > a)
                    inside += (b - a).TotalSeconds;
            }
            return inside;
        }
    }

    /// <summary>
    /// The URL's host, lower case, without a leading "www."; '' for an empty or unreadable URL.
    /// </summary>
    [SQLiteFunction(Name = "DomainFromUrl", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class DomainFromUrl : SQLiteFunction
    {
        public static string Domain(object o)
        {
            string url = (o as string ?? "").Trim();
            if (url.Length == 0)
                return "";
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || uri.Host.Length == 0)
            {
                if (!Uri.TryCreate("http://" + url, UriKind.Absolute, out uri))
                    return "";
            }
            string host = uri.Host.ToLowerInvariant();
            return host.StartsWith("www.") ? host.Substring(4) : host;
        }

        public override object Invoke(object[] args)
        {
            return Domain(args[0]);
        }
    }

    /// <summary>
    /// The URL's domain when it is a social networking site (or one of its subdomains), else ''.
    /// </summary>
    [SQLiteFunction(Name = "SocialDomainFromUrl", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class SocialDomainFromUrl : SQLiteFunction
    {
        private static readonly string[] s_socialSites =
        {
            "facebook.com", "twitter.com", "x.com", "linkedin.com", "myspace.com", "youtube.com",
            "instagram.com", "pinterest.com", "reddit.com", "tumblr.com", "tiktok.com"
        };

        public override object Invoke(object[] args)
        {
            string domain = DomainFromUrl.Domain(args[0]);
            return s_socialSites.Any(s => domain == s || domain.EndsWith("." + s)) ? domain : "";
        }
    }

    /// <summary>
    /// 1 when eventTime is on a working day (Monday to Friday) within the working hours, else 0.
    /// </summary>
    [SQLiteFunction(Name = "IsDuringWorkingHours", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class IsDuringWorkingHours : WorkingHoursFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime? t = SQLFunctionSupport.EventTime(args[0]);
            return t != null && IsDuring(t.Value) ? 1 : 0;
        }
    }

    /// <summary>
    /// Seconds as 'h:mm:ss'.
    /// </summary>
    [SQLiteFunction(Name = "SecondsToShortSpan", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class SecondsToShortSpan : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            TimeSpan ts = TimeSpan.FromSeconds(Math.Truncate(SQLFunctionSupport.Seconds(args[0])));
            return string.Format("{0}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
        }
    }

    /// <summary>
    /// A number of eventTime's date or time; null for an unreadable eventTime.
    /// </summary>
    internal abstract class EventTimePart : SQLiteFunction
    {
        protected abstract int Part(DateTime t);

        public override object Invoke(object[] args)
        {
            DateTime? t = SQLFunctionSupport.EventTime(args[0]);
            return t == null ? (object)null : Part(t.Value);
        }
    }

    [SQLiteFunction(Name = "Month", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class Month : EventTimePart
    {
        protected override int Part(DateTime t) { return t.Month; }
    }

    [SQLiteFunction(Name = "Day", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class Day : EventTimePart
    {
        protected override int Part(DateTime t) { return t.Day; }
    }

    [SQLiteFunction(Name = "DOY", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class DOY : EventTimePart
    {
        protected override int Part(DateTime t) { return t.DayOfYear; }
    }

    [SQLiteFunction(Name = "DaysSince2000", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class DaysSince2000 : EventTimePart
    {
        protected override int Part(DateTime t) { return (int)(t.Date - new DateTime(2000, 1, 1)).TotalDays; }
    }

    /// <summary>
    /// The day of the week, 0 for Sunday.
    /// </summary>
    [SQLiteFunction(Name = "DOW", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class DOW : EventTimePart
    {
        protected override int Part(DateTime t) { return (int)t.DayOfWeek; }
    }

    /// <summary>
    /// The week of the year, by the current culture's rule.
    /// </summary>
    [SQLiteFunction(Name = "WeekNumber", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class WeekNumber : EventTimePart
    {
        protected override int Part(DateTime t)
        {
            DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            return dtf.Calendar.GetWeekOfYear(t, dtf.CalendarWeekRule, dtf.FirstDayOfWeek);
        }
    }

    [SQLiteFunction(Name = "Hour", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal class Hour : EventTimePart
    {
        protected override int Part(DateTime t) { return t.Hour; }
    }

    /// <summary>
    /// Trunc(x[, digits]): x cut toward zero to that many decimals, 0 by default.
    /// </summary>
    [SQLiteFunction(Name = "Trunc", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class Trunc : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args.Length == 0 || args[0] == null || args[0] is DBNull)
                return null;
            int digits = args.Length > 1 ? Convert.ToInt32(args[1]) : 0;
            double factor = Math.Pow(10, digits);
            return Math.Truncate(Convert.ToDouble(args[0], CultureInfo.InvariantCulture) * factor) / factor;
        }
    }

    /// <summary>
    /// The seconds of the span that starts at eventTime and lasts executionTime seconds that fall
    /// inside working hours.
    /// </summary>
    [SQLiteFunction(Name = "SecSpanInWorkingHours", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class SecSpanInWorkingHours : WorkingHoursFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime? t = SQLFunctionSupport.EventTime(args[0]);
            return t == null ? 0 : SecondsInWorkingHours(t.Value, SQLFunctionSupport.Seconds(args[1]));
        }
    }

    /// <summary>
    /// '*' when the whole span lies inside working hours, else ''.
    /// </summary>
    [SQLiteFunction(Name = "WorkingDayStar", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class WorkingDayStar : WorkingHoursFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime? t = SQLFunctionSupport.EventTime(args[0]);
            double seconds = SQLFunctionSupport.Seconds(args[1]);
            return t != null && SecondsInWorkingHours(t.Value, seconds) >= seconds ? "*" : "";
        }
    }
}
