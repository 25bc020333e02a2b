/*
 * Turns a Syncfusion scheduler recurrence into the values of the app's repetition choices and into
 * a display text. Each matching method returns null when the recurrence is not of the kind it
 * reads. GetRepeatText calls them in turn and stops at the first branch that applies: weekly days,
 * then a day number of the month, then a first or last weekday, then the periodicity label alone.
 * GetWatermark flattens the properties into one string so that two recurrences can be compared.
 */
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Extensions;

/// <summary>
/// Reads a scheduler recurrence as the repetition popup shows it (periodicity, days of week, day of month...), and
/// describes it.
/// </summary>
public static class SchedulerRecurrenceInfoExtensions
{
    /// <summary>
    /// Only these pairs have a periodicity. Weekly every 9 weeks, monthly every 5, 7, 8, 10 or 11
    /// months, and every other recurrence type have no entry.
    /// </summary>
    private static readonly Dictionary<(SchedulerRecurrenceType, int), PeriodicityEnum> Periodicities = new()
    {
        [(SchedulerRecurrenceType.Weekly, 1)] = PeriodicityEnum.EachWeek,
        [(SchedulerRecurrenceType.Weekly, 2)] = PeriodicityEnum.Each2Weeks,
        [(SchedulerRecurrenceType.Weekly, 3)] = PeriodicityEnum.Each3Weeks,
        [(SchedulerRecurrenceType.Weekly, 4)] = PeriodicityEnum.Each4Weeks,
        [(SchedulerRecurrenceType.Weekly, 5)] = PeriodicityEnum.Each5Weeks,
        [(SchedulerRecurrenceType.Weekly, 6)] = PeriodicityEnum.Each6Weeks,
        [(SchedulerRecurrenceType.Weekly, 7)] = PeriodicityEnum.Each7Weeks,
        [(SchedulerRecurrenceType.Weekly, 8)] = PeriodicityEnum.Each8Weeks,
        [(SchedulerRecurrenceType.Monthly, 1)] = PeriodicityEnum.EachMonth,
        [(SchedulerRecurrenceType.Monthly, 2)] = PeriodicityEnum.Each2Months,
        [(SchedulerRecurrenceType.Monthly, 3)] = PeriodicityEnum.Each3Months,
        [(SchedulerRecurrenceType.Monthly, 4)] = PeriodicityEnum.Each4Months,
        [(SchedulerRecurrenceType.Monthly, 6)] = PeriodicityEnum.Each6Months,
        [(SchedulerRecurrenceType.Monthly, 9)] = PeriodicityEnum.Each9Months,
        [(SchedulerRecurrenceType.Monthly, 12)] = PeriodicityEnum.Each12Months,
    };

    public static PeriodicityEnum? GetMatchingPeriodicity(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        // A pair missing from the table gives null rather than an exception.
        return Periodicities.TryGetValue((recurrenceInfo.RecurrenceType, recurrenceInfo.Interval), out var periodicity) ? periodicity : null;
    }

    public static SubPeriodicityMonthEnum? GetMatchingSubPeriodicityMonth(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        if (recurrenceInfo.RecurrenceType != SchedulerRecurrenceType.Monthly)
            return null;

        // Week 0 means a fixed day number, and 1 and -1 mean the first and last occurrence of a
        // weekday. Other values, such as 2, give null.
        return recurrenceInfo.Week switch
        {
            0 => SubPeriodicityMonthEnum.XOfMonth,
            1 => SubPeriodicityMonthEnum.FirstOfMonth,
            -1 => SubPeriodicityMonthEnum.LastOfMonth,
            _ => null
        };
    }

    /// <summary>
    /// The days of a weekly recurrence.
    /// </summary>
    public static List<DayOfWeek> GetMatchingDaysOfWeek(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        if (recurrenceInfo.RecurrenceType != SchedulerRecurrenceType.Weekly)
            return null;

        // Bit n of the flags is read as DayOfWeek n, so Sunday (0) is tested as 1 and Saturday (6)
        // as 64. The list follows enum order from Sunday, not the culture's first day.
        return Enum.GetValues<DayOfWeek>()
            .Where(dayOfWeek => recurrenceInfo.WeekDays.HasFlag((SchedulerWeekDays)(1 << (int)dayOfWeek)))
            .ToList();
    }

    /// <summary>
    /// The day of week of a monthly recurrence on the first or last given day of the month.
    /// </summary>
    public static DayOfWeek? GetMatchingDayOfWeek(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        // The day-number form (Week 0) carries no weekday.
        if (recurrenceInfo.RecurrenceType != SchedulerRecurrenceType.Monthly || recurrenceInfo.Week == 0)
            return null;

        // The scheduler value is one above the .NET one here: 1 becomes Sunday and 7 becomes
        // Saturday.
        return (DayOfWeek)(recurrenceInfo.DayOfWeek - 1);
    }

    /// <summary>
    /// The day of month of a monthly recurrence on a given day number.
    /// </summary>
    public static int? GetMatchingDayOfMonth(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        // Only the Week 0 form carries a day number.
        if (recurrenceInfo.RecurrenceType != SchedulerRecurrenceType.Monthly || recurrenceInfo.Week != 0)
            return null;

        return recurrenceInfo.DayOfMonth;
    }

    /// <summary>
    /// A text identifying the recurrence properties, to know whether they changed.
    /// </summary>
    public static string GetWatermark(this SchedulerRecurrenceInfo recurrenceInfo)
    {
        if (recurrenceInfo == null)
            return null;

        // The "O" round-trip format keeps the full end date and time. WeekDays is written as its
        // integer, so equal properties always give equal strings.
        return $"{recurrenceInfo.RecurrenceType}|{recurrenceInfo.Interval}|{recurrenceInfo.RecurrenceRange}|{recurrenceInfo.EndDate:O}|{recurrenceInfo.RecurrenceCount}|" +
               $"{(int)recurrenceInfo.WeekDays}|{recurrenceInfo.DayOfMonth}|{recurrenceInfo.Week}|{recurrenceInfo.DayOfWeek}|{recurrenceInfo.Month}";
    }

    /// <summary>
    /// Describes the repetition: its periodicity, then its days (day names cut to <paramref name="dayOfWeekLabelLength"/> characters).
    /// </summary>
    public static string GetRepeatText(this SchedulerRecurrenceInfo recurrenceInfo, DateTime? startDate, string noRepeatText, int dayOfWeekLabelLength)
    {
        // A null recurrence means no repetition.
        if (recurrenceInfo == null)
            return noRepeatText;

        var culture = ResourceTools.GetKnownCulture();
        string DayLabel(DayOfWeek dayOfWeek)
        {
            // Day names come from the app's known culture and are capitalised before being cut.
            // For example, with length 3, "monday" becomes "Monday" and then "Mon".
            var name = culture.DateTimeFormat.GetDayName(dayOfWeek).FirstCharToUpper();
            return name.Length > dayOfWeekLabelLength ? name[..dayOfWeekLabelLength] : name;
        }

        // An unmatched periodicity gives an empty label, so the text can begin with " : ".
        var periodicityLabel = recurrenceInfo.GetMatchingPeriodicity()?.GetLabel() ?? string.Empty;

        var daysOfWeek = recurrenceInfo.GetMatchingDaysOfWeek();
        // A weekly recurrence always ends here, even when no day is set: the day list is then
        // empty.
        if (daysOfWeek != null)
        {
            return $"{periodicityLabel} : {string.Join(", ", daysOfWeek.Select(DayLabel))}";
        }

        var subPeriodicity = recurrenceInfo.GetMatchingSubPeriodicityMonth();
        if (subPeriodicity == SubPeriodicityMonthEnum.XOfMonth)
        {
            // The label is a format string that receives the day number. The start date's day is
            // used only when no day number is available.
            return $"{periodicityLabel} : {string.Format(subPeriodicity.Value.GetLabel(), recurrenceInfo.GetMatchingDayOfMonth() ?? startDate?.Day)}";
        }

        if (subPeriodicity != null)
        {
            // Reached only for FirstOfMonth or LastOfMonth, where the recurrence is monthly and
            // Week is not 0, so GetMatchingDayOfWeek has a value.
            return $"{periodicityLabel} : {subPeriodicity.Value.GetLabel()} {DayLabel(recurrenceInfo.GetMatchingDayOfWeek()!.Value)}";
        }

        // Monthly recurrences with another week number, and non-weekly, non-monthly types, show
        // only the periodicity.
        return periodicityLabel;
    }

    /// <summary>
    /// The text with its first character in upper case.
    /// </summary>
    public static string FirstCharToUpper(this string text)
    {
        // Null and empty text are returned unchanged.
        if (string.IsNullOrEmpty(text))
            return text;

        return char.ToUpper(text[0]) + text[1..];
    }
}
