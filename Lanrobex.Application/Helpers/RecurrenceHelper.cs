namespace Lanrobex.Application.Helpers;

using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public static class RecurrenceHelper
{
    // Expands an iCalendar RRULE from its local start date (Ical.Net does the expansion), less the days of the
    // exception dates, given as comma-separated UTC dates "yyyyMMdd'T'HHmmss'Z'". UNTIL counts as a whole day.
    public static IEnumerable<DateTime> GetRecurrenceDateTimeCollection(string rrule, DateTime recStartDate, string exceptionDates)
    {
        var pattern = new RecurrencePattern(rrule);
        if (pattern.Until is { IsUtc: true })
        {
            // A UTC UNTIL becomes the end of that local day (23:59:59.9999999), so an occurrence
            // later that same day is still produced.
            pattern.Until = new CalDateTime(ToLocalUnspecified(pattern.Until.Value).Date.AddDays(1).AddTicks(-1));
        }

        var recurringEvent = new CalendarEvent
        {
            DtStart = new CalDateTime(DateTime.SpecifyKind(recStartDate, DateTimeKind.Unspecified)),
            RecurrenceRule = pattern,
        };

        var exceptionDays = (exceptionDates ?? string.Empty)
            .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
            .Select(date => ToLocalUnspecified(DateTime.ParseExact(date, "yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture)).Date)
            .ToHashSet();

        // ToList evaluates the expansion once, here.
        return recurringEvent.GetOccurrences()
            .Select(occurrence => occurrence.Period.StartTime.Value)
            .Where(date => !exceptionDays.Contains(date.Date))
            .ToList();
    }

    private static DateTime ToLocalUnspecified(DateTime utcDate)
    {
        return DateTime.SpecifyKind(DateTime.SpecifyKind(utcDate, DateTimeKind.Utc).ToLocalTime(), DateTimeKind.Unspecified);
    }
}
