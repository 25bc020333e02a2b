/*
 * Calendar helpers that move a date to the start of its week, or to the first or last day of its
 * month at midnight.
 */
namespace Lanrobex.Application.Helpers;

using System;

public class ScheduleUtils
{
    internal static DateTime GetWeekFirstDate(DateTime date, double firstDayOfWeek)
    {
        // The result stays between 0 and -6 days. With Monday (1) as the first day: Wednesday (3)
        // gives (1-3-7)%7 = -2, Monday gives 0, and Sunday gives -6.
        firstDayOfWeek = (firstDayOfWeek - (int)date.DayOfWeek + (-7)) % 7;

        return date.AddDays(firstDayOfWeek);
    }

    internal static DateTime FirstDateOfMonth(DateTime date)
    {
        return new DateTime(date.Year, date.Month, 1);
    }

    internal static DateTime LastDateOfMonth(DateTime date)
    {
        DateTime nextMonth = new DateTime(date.Year, date.Month, 1).AddMonths(1);
        return nextMonth.AddDays(-1);
    }
}
