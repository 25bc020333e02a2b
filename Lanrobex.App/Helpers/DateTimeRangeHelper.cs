using System.Globalization;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Models;

namespace Lanrobex.App.Helpers;

/// <summary>
/// Labels of the start and the end of a <see cref="DateTimeRange"/> (whose end is exclusive).
/// </summary>
public static class DateTimeRangeHelper
{
    /// <summary>
    /// The culture is resolved again on each access.
    /// </summary>
    private static CultureInfo Culture => ResourceTools.GetKnownCulture();

    // Last day included in the range
    private static DateTime GetLastDate(DateTimeRange range)
    {
        // The end is exclusive. 1st 00:00 to 3rd 00:00 gives 1st–2nd, while an end at 3rd 10:00
        // keeps the 3rd.
        return range.EndDateTime.TimeOfDay == TimeSpan.Zero ? range.EndDateTime.AddDays(-1) : range.EndDateTime;
    }

    /// <summary>
    /// Long dates (with the day of the week unless <paramref name="withDayOfWeek"/> is false) of the first and last days.
    /// </summary>
    public static (string startDate, string endDate) GetDateLongLabels(DateTimeRange range, bool withDayOfWeek = true)
    {
        string format = withDayOfWeek ? "dddd d MMMM yyyy" : "d MMMM yyyy";
        return (range.StartDateTime.ToString(format, Culture), GetLastDate(range).ToString(format, Culture));
    }

    /// <summary>
    /// Long dates with the time of the start and of the end.
    /// </summary>
    public static (string startDateTime, string endDateTime) GetDateFullLabels(DateTimeRange range)
    {
        // These labels use the real end, not the last included day, so a midnight end shows the
        // next day at 00:00.
        return (ToFullLabel(range.StartDateTime), ToFullLabel(range.EndDateTime));
    }

    /// <summary>
    /// Short dates with the time of the start and of the end.
    /// </summary>
    public static (string startDateTime, string endDateTime) GetDateFullAndShortLabels(DateTimeRange range)
    {
        return ($"{range.StartDateTime.ToString("d", Culture)} {range.StartDateTime.ToString("t", Culture)}",
                $"{range.EndDateTime.ToString("d", Culture)} {range.EndDateTime.ToString("t", Culture)}");
    }

    private static string ToFullLabel(DateTime date)
    {
        return $"{date.ToString("dddd d MMMM yyyy", Culture)} {date.ToString("t", Culture)}";
    }
}
