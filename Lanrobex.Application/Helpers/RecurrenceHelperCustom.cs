/*
 * Expands a recurrence rule into the occurrence dates inside a requested window. If the rule has
 * no UNTIL, it is capped at the window end. Exception dates are turned into one comma-separated
 * string of UTC stamps for RecurrenceHelper. The expanded dates are then kept only if they fall in
 * the window, with the window end excluded.
 */
namespace Lanrobex.Application.Helpers;

using Lanrobex.Application.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

public static class RecurrenceHelperCustom
{
    public static IQueryable<DateTime> GetRecurrenceDateCollection(string rrule, DateTime recStartDate, IEnumerable<DateTime> exceptionDates, DateTime startDate, DateTime endDate)
    {
        // A series that starts after the window ends cannot produce a date in it, so an empty
        // result is returned without expanding the rule.
        if (recStartDate > endDate)
        {
            return new List<DateTime>().AsQueryable();
        }

        var fixedRRule = rrule.Trim();
        if (!fixedRRule.ContainsCaseAccentInsensitive("UNTIL"))
        {
            if (!fixedRRule.EndsWith(";"))
            {
                fixedRRule += ";";
            }

            // For example, "FREQ=DAILY" becomes "FREQ=DAILY;UNTIL=" followed by endDate formatted
            // as a UTC stamp, so the expansion stops at the window end.
            fixedRRule += "UNTIL=" + ToStringRecurrenceHelperDate(endDate);
        }

        var recurrenceDates = RecurrenceHelper.GetRecurrenceDateTimeCollection(fixedRRule, recStartDate, ToStringExceptionDates(exceptionDates)); // Local

        // Las fecha fin es total. Si el evento es el 1 de Dic, si la fecha fin esta a 2 de Dic 00:00:00 sera constante. Caso eventos todo el dia
        return recurrenceDates.Where(date => date >= startDate && date < endDate).ToList().AsQueryable();
    }

    public static string ToStringExceptionDates(IEnumerable<DateTime> dates)
    {
        if (dates == null || !dates.Any())
        {
            // No exception dates gives null, not an empty string.
            return null;
        }

        return string.Join(",", dates.Select(date => ToStringRecurrenceHelperDate(date)).ToList());
    }

    public static string ToStringRecurrenceHelperDate(DateTime localDateTime)
    {
        // The date is moved to UTC and written with a literal T and Z. A DateTime of Unspecified
        // kind is treated as local by ToUniversalTime.
        return localDateTime.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'");
    }
}
