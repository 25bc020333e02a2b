/*
 * Gives the current UTC time with an adjustable offset, so a chosen instant can be made "now". It
 * also converts between time zones and picks the earliest or latest of several dates. DefineNow
 * stores the gap between the requested time and the real clock. UtcNowOffset, UtcNow and
 * UtcNowOffsetInTimeZone all add that gap, so the shifted clock keeps ticking from the chosen
 * instant. UtcNow_IgnoreDefineNow always reads the real clock.
 */
namespace Lanrobex.Application.Services;

using Lanrobex.Application.Interfaces.Services;
using System;
using System.Linq;

public class DateTimeService : IDateTimeService
{
    public DateTimeOffset UtcNowOffset => DateTimeOffset.UtcNow.Add(manualOffset);

    public DateTime UtcNow => UtcNowOffset.UtcDateTime;

    public DateTime UtcNow_IgnoreDefineNow => DateTime.UtcNow;

    private TimeSpan manualOffset = TimeSpan.Zero;

    public TimeSpan DefineNow(DateTime utcNow)
    {
        // If utcNow is one hour ahead of the real clock, the offset becomes +1h and every later
        // UtcNow reads one hour ahead. The offset is shared by all callers of this instance.
        manualOffset = utcNow - DateTime.UtcNow;
        return manualOffset;
    }

    public DateTime Max(params DateTime[] dates)
    {
        return MaxDate(dates);
    }

    public static DateTime MaxDate(params DateTime[] dates)
    {
        // LINQ Max throws InvalidOperationException when no dates are passed, and so does Min
        // below.
        return dates.Max();
    }

    public DateTime Min(params DateTime[] dates)
    {
        return MinDate(dates);
    }

    public static DateTime MinDate(params DateTime[] dates)
    {
        return dates.Min();
    }

    public DateTimeOffset UtcNowOffsetInTimeZone(string timeZoneId)
    {
        // An unknown zone id makes FindSystemTimeZoneById throw TimeZoneNotFoundException.
        var timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        return TimeZoneInfo.ConvertTime(UtcNowOffset, timeZone);
    }

    public DateTime? ConvertUtcToLocalDateTime(DateTime? utcDate, string timeZoneId)
    {
        if (!utcDate.HasValue)
        {
            return null;
        }

        return ConvertUtcToLocalDateTime(utcDate.Value, timeZoneId);
    }

    public DateTime ConvertUtcToLocalDateTime(DateTime utcDate, string timeZoneId)
    {
        var timeZone = TimeZoneInfo.FindSystemTimeZoneById(timeZoneId);
        return TimeZoneInfo.ConvertTimeFromUtc(utcDate, timeZone);
    }

    public DateTime? ConvertToDateTime(DateTimeOffset? value, TimeZoneInfo timeZone)
    {
        if (!value.HasValue)
        {
            return null;
        }

        return ConvertToDateTime(value.Value, timeZone);
    }

    public DateTime ConvertToDateTime(DateTimeOffset value, TimeZoneInfo timeZone)
    {
        var timeZoneTime = value.UtcDateTime;
        if (timeZoneTime.Kind == DateTimeKind.Unspecified)
        {
            timeZoneTime = DateTime.SpecifyKind(timeZoneTime, DateTimeKind.Utc);
        }

        return TimeZoneInfo.ConvertTime(timeZoneTime, timeZone);
    }
}
