/*
 * Declares a clock and time-zone abstraction. It exposes UTC "now" values, converts instants into
 * local DateTime values and picks extremes from sets of dates.
 */
namespace Lanrobex.Application.Interfaces.Services;

public interface IDateTimeService
{
    DateTimeOffset UtcNowOffset { get; }
    DateTime UtcNow { get; }
    /// <summary>
    /// This is a separate property beside UtcNow, so callers can choose a value that does not go
    /// through DefineNow.
    /// </summary>
    DateTime UtcNow_IgnoreDefineNow { get; }

    /// <summary>
    /// Each conversion comes as a nullable and a non-nullable overload, and the time zone is given
    /// either as a TimeZoneInfo or as a string id.
    /// </summary>
    DateTime? ConvertToDateTime(DateTimeOffset? value, TimeZoneInfo timeZone);
    DateTime ConvertToDateTime(DateTimeOffset value, TimeZoneInfo timeZone);
    DateTime? ConvertUtcToLocalDateTime(DateTime? utcDate, string timeZoneId);
    DateTime ConvertUtcToLocalDateTime(DateTime utcDate, string timeZoneId);
    TimeSpan DefineNow(DateTime utcNow);
    /// <summary>
    /// The params arrays let callers pass any number of dates, for example Max(a, b, c).
    /// </summary>
    DateTime Max(params DateTime[] dates);
    DateTime Min(params DateTime[] dates);
    DateTimeOffset UtcNowOffsetInTimeZone(string timeZoneId);
}
