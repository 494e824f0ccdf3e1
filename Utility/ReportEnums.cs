/*
 * Enums for the report date range choices, the kinds of range, the unit of a previous period, the
 * output formats and the weekdays. ReportDataType and Days are bit flags, so values of each can be
 * combined.
 */
using System;

namespace Utility
{
    public enum ReportDateRange
    {
        SinceBeginningOfHour,
        SinceBeginningOfDay,
        SinceBeginningOf7Days,
        SinceBeginningOf30Days,
        SinceBeginningOfDay12Hour,
        SinceBeginningOfWeek,
        SinceBeginningOfMonth,
        SinceBeginningOfQuarter,
        SinceBeginningOfYear,
        CustomRange
    }

    public enum ReportDateRangeType { QuickRange, PreviousRange, CustomRange }

    public enum PreviousType { Hour, Days, Weeks, Months, Years }

    /// <summary>
    /// Each format has its own bit, so PDF | CSV = 9.
    /// </summary>
    [Flags]
    public enum ReportDataType
    {
        None = 0,
        PDF = 1,
        Excel = 2,
        XML = 4,
        CSV = 8,
        Image = 16,
        HTML40 = 32
    }

    /// <summary>
    /// Monday is 1 through Sunday 64, so a full week is 127. RunAReport tests today's bit against a
    /// job's schedule.
    /// </summary>
    [Flags]
    public enum Days
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }
}
