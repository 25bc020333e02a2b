namespace Lanrobex.App.Extensions;

/// <summary>
/// Extensions of the dates of the planning.
/// </summary>
public static class DateTimeRoundingExtensions
{
    /// <summary>
    /// The date rounded to the nearest half hour (e.g. 10:14 -> 10:00, 10:15 -> 10:30).
    /// </summary>
    public static DateTime RoundToNearestHalfHour(this DateTime dateTime)
    {
        var halfHour = TimeSpan.FromMinutes(30);
        // Ties round up: 10:15 is 20.5 half hours, so 21 gives 10:30. 23:45 gives midnight of the
        // next day.
        var halfHours = (long)Math.Round(dateTime.TimeOfDay.Ticks / (double)halfHour.Ticks, MidpointRounding.AwayFromZero);
        return dateTime.Date.AddTicks(halfHours * halfHour.Ticks);
    }
}
