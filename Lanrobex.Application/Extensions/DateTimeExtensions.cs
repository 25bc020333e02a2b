using Lanrobex.Application.Resources;

namespace Lanrobex.Application.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// A null date gives the fallback, which is empty by default; other dates use the current
    /// culture's short date format.
    /// </summary>
    public static string ToDateString(this DateTime? date, string fallback = "")
    {
        return date.HasValue ? date.Value.ToDateString() : fallback;
    }

    public static string ToDateString(this DateTime date)
    {
        return date.ToShortDateString();
    }

    // Age in months under one year, else in years, with a half year when six months or more have passed.
    public static string ToAgeLabel(this DateTime? birthDate, DateTime today)
    {
        if (!birthDate.HasValue)
            return null;

        // One month is taken off while today's day of month is before the birth day. Born
        // 2020-03-15: on 2021-03-10 this gives 12+3-3-1 = 11 months; on 2021-09-20 it gives 18
        // months, shown as one year and a half.
        int months = (today.Year - birthDate.Value.Year) * 12 + today.Month - birthDate.Value.Month - (today.Day < birthDate.Value.Day ? 1 : 0);
        // A birth date after today clamps to zero months.
        months = Math.Max(months, 0);
        int years = months / 12;

        // Zero and one month both use the singular format, since only months > 1 picks the plural.
        if (years == 0)
            return string.Format(months > 1 ? Resources_Strings.Generic_Age_MonthPlural : Resources_Strings.Generic_Age_Month, months);

        if (months % 12 >= 6)
            return string.Format(Resources_Strings.Generic_Age_AndAHalf, years);

        return string.Format(years > 1 ? Resources_Strings.Generic_Age_YearPlural : Resources_Strings.Generic_Age_Year, years);
    }

    // ISO 8601 week number (weeks start on Monday, week 1 holds the first Thursday of the year).
    public static int GetIso8601WeekOfYear(this DateTime date)
    {
        return System.Globalization.ISOWeek.GetWeekOfYear(date);
    }

    public static DateTime FirstDateOfWeekISO8601(int year, int weekOfYear)
    {
        return System.Globalization.ISOWeek.ToDateTime(year, weekOfYear, DayOfWeek.Monday);
    }

    public static DateTime FirstDateOfWeekISO8601(this DateTime date)
    {
        // Uses the ISO year rather than the calendar year: 2021-01-01 lies in week 53 of 2020, so
        // the result is Monday 2020-12-28.
        return FirstDateOfWeekISO8601(System.Globalization.ISOWeek.GetYear(date), date.GetIso8601WeekOfYear());
    }

    // Label of a week relative to the current week: this week, next week, last week, in X weeks, X weeks ago.
    public static string GetWeekLabel(int weekOfYear, int currentWeekOfYear)
    {
        // Only week numbers are compared, without the year, so week 1 against current week 52
        // gives a delta of -51.
        int delta = weekOfYear - currentWeekOfYear;
        return delta switch
        {
            0 => Resources_Strings.Generic_WeekLabel_ThisWeek,
            1 => Resources_Strings.Generic_WeekLabel_NextWeek,
            -1 => Resources_Strings.Generic_WeekLabel_LastWeek,
            > 1 => string.Format(Resources_Strings.Generic_WeekLabel_InXWeeksFormat, delta),
            _ => string.Format(Resources_Strings.Generic_WeekLabel_XWeeksAgoFormat, -delta),
        };
    }

    /// <summary>
    /// Month adds one calendar month and clamps the day, so Jan 31 becomes the last day of
    /// February. Any other interval throws.
    /// </summary>
    public static DateTime AddInterval(this DateTime date, Lanrobex.Domain.Enum.DateIntervalEnum dateInterval)
    {
        return dateInterval switch
        {
            Lanrobex.Domain.Enum.DateIntervalEnum.Day => date.AddDays(1),
            Lanrobex.Domain.Enum.DateIntervalEnum.Week => date.AddDays(7),
            Lanrobex.Domain.Enum.DateIntervalEnum.Month => date.AddMonths(1),
            _ => throw new NotImplementedException($"Unexpected interval '{dateInterval}'"),
        };
    }
}
