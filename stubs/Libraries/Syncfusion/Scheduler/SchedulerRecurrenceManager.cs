// Stand-in for Syncfusion.Maui.Scheduler.SchedulerRecurrenceManager (not served here). The recurrence work is done
// for real: occurrences of an iCalendar RRULE are expanded by Ical.Net; RRULEs are written and read as RFC 5545 text.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;
using System.Globalization;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;

namespace Syncfusion.Maui.Scheduler
{
    public static class SchedulerRecurrenceManager
    {
        // Cap for a rule with no end asked without an end date.
        private const int MaxOccurrencesWithoutEnd = 1000;

        /// <summary>
        /// Dates of the occurrences of <paramref name="rRule"/> starting at <paramref name="recurrenceStartDate"/>,
        /// whose day lies between <paramref name="startDate"/> and <paramref name="endDate"/> (both days included),
        /// less the days of <paramref name="recurrenceExceptionDates"/>.
        /// </summary>
        public static List<DateTime> GetDateTimeOccurrences(string rRule, DateTime recurrenceStartDate, DateTime? startDate = null,
            DateTime? endDate = null, IEnumerable<DateTime> recurrenceExceptionDates = null, DayOfWeek firstDayOfWeek = System.DayOfWeek.Sunday)
        {
            if (string.IsNullOrWhiteSpace(rRule))
            {
                return new List<DateTime>();
            }

            var pattern = new RecurrencePattern(rRule.Trim().Trim(';')) { FirstDayOfWeek = firstDayOfWeek };
            if (pattern.Until is { IsUtc: true })
            {
                pattern.Until = new CalDateTime(DateTime.SpecifyKind(pattern.Until.Value.ToLocalTime(), DateTimeKind.Unspecified));
            }

            var recurringEvent = new CalendarEvent
            {
                DtStart = new CalDateTime(DateTime.SpecifyKind(recurrenceStartDate, DateTimeKind.Unspecified)),
                RecurrenceRule = pattern,
            };

            var exceptionDays = new HashSet<DateTime>((recurrenceExceptionDates ?? Enumerable.Empty<DateTime>()).Select(date => date.Date));
            var from = startDate?.Date;
            var to = endDate?.Date;

            var occurrences = recurringEvent.GetOccurrences(from is null ? null : new CalDateTime(DateTime.SpecifyKind(from.Value, DateTimeKind.Unspecified)))
                .Select(occurrence => occurrence.Period.StartTime.Value);
            occurrences = to is null
                ? occurrences.Take(MaxOccurrencesWithoutEnd)
                : occurrences.TakeWhile(date => date.Date <= to.Value);

            return occurrences
                .Where(date => (from is null || date.Date >= from.Value) && !exceptionDays.Contains(date.Date))
                .Select(date => DateTime.SpecifyKind(date, recurrenceStartDate.Kind))
                .ToList();
        }

        /// <summary>
        /// The pattern appointment of an occurrence: the scheduler here shows the data items themselves, so the
        /// pattern is the item of the scheduler's appointments source that the occurrence is (or the occurrence).
        /// </summary>
        public static object GetPatternAppointment(SfScheduler scheduler, object occurrenceAppointment)
        {
            var dataItem = occurrenceAppointment is SchedulerAppointment appointment ? appointment.DataItem : occurrenceAppointment;
            if (scheduler?.AppointmentsSource is IEnumerable source)
            {
                dataItem = source.Cast<object>().FirstOrDefault(item => Equals(item, dataItem)) ?? dataItem;
            }

            return new SchedulerAppointment { DataItem = dataItem };
        }

        /// <summary>The iCalendar RRULE of a recurrence starting at <paramref name="startTime"/>.</summary>
        public static string GenerateRRule(SchedulerRecurrenceInfo recurrenceInfo, DateTime startTime, DateTime endTime)
        {
            if (recurrenceInfo is null)
            {
                return null;
            }

            var parts = new List<string>
            {
                "FREQ=" + recurrenceInfo.RecurrenceType.ToString().ToUpperInvariant(),
                "INTERVAL=" + Math.Max(1, recurrenceInfo.Interval).ToString(CultureInfo.InvariantCulture),
            };

            switch (recurrenceInfo.RecurrenceType)
            {
                case SchedulerRecurrenceType.Weekly:
                    var days = AllDays.Where(day => recurrenceInfo.WeekDays.HasFlag(ToWeekDays(day))).ToList();
                    if (days.Count == 0)
                    {
                        days.Add(startTime.DayOfWeek);
                    }
                    parts.Add("BYDAY=" + string.Join(",", days.Select(ToRuleDay)));
                    break;
                case SchedulerRecurrenceType.Monthly:
                    AddMonthDay(parts, recurrenceInfo);
                    break;
                case SchedulerRecurrenceType.Yearly:
                    parts.Add("BYMONTH=" + recurrenceInfo.Month.ToString(CultureInfo.InvariantCulture));
                    AddMonthDay(parts, recurrenceInfo);
                    break;
            }

            switch (recurrenceInfo.RecurrenceRange)
            {
                case SchedulerRecurrenceRange.EndDate:
                    parts.Add("UNTIL=" + recurrenceInfo.EndDate.Date.ToString("yyyyMMdd'T'235959", CultureInfo.InvariantCulture));
                    break;
                case SchedulerRecurrenceRange.Count:
                    parts.Add("COUNT=" + recurrenceInfo.RecurrenceCount.ToString(CultureInfo.InvariantCulture));
                    break;
            }

            return string.Join(";", parts);
        }

        /// <summary>The recurrence properties of an iCalendar RRULE.</summary>
        public static SchedulerRecurrenceInfo ParseRRule(string rRule, DateTime startTime)
        {
            if (string.IsNullOrWhiteSpace(rRule))
            {
                return null;
            }

            var pattern = new RecurrencePattern(rRule.Trim().Trim(';'));
            var info = new SchedulerRecurrenceInfo
            {
                RecurrenceType = pattern.Frequency switch
                {
                    Ical.Net.FrequencyType.Weekly => SchedulerRecurrenceType.Weekly,
                    Ical.Net.FrequencyType.Monthly => SchedulerRecurrenceType.Monthly,
                    Ical.Net.FrequencyType.Yearly => SchedulerRecurrenceType.Yearly,
                    _ => SchedulerRecurrenceType.Daily,
                },
                Interval = Math.Max(1, pattern.Interval),
                DayOfMonth = pattern.ByMonthDay.Count > 0 ? pattern.ByMonthDay[0] : startTime.Day,
                Month = pattern.ByMonth.Count > 0 ? pattern.ByMonth[0] : startTime.Month,
                DayOfWeek = (int)startTime.DayOfWeek + 1,
            };

            foreach (var day in pattern.ByDay)
            {
                info.WeekDays |= ToWeekDays(day.DayOfWeek);
            }

            if (info.RecurrenceType is SchedulerRecurrenceType.Monthly or SchedulerRecurrenceType.Yearly && pattern.ByDay.Count > 0)
            {
                info.DayOfWeek = (int)pattern.ByDay[0].DayOfWeek + 1;
                info.Week = pattern.BySetPosition.Count > 0 ? pattern.BySetPosition[0] : pattern.ByDay[0].Offset ?? 0;
            }

            if (pattern.Count is int count)
            {
                info.RecurrenceRange = SchedulerRecurrenceRange.Count;
                info.RecurrenceCount = count;
            }
            else if (pattern.Until is not null)
            {
                info.RecurrenceRange = SchedulerRecurrenceRange.EndDate;
                info.EndDate = pattern.Until.Value.Date;
            }

            return info;
        }

        private static readonly DayOfWeek[] AllDays =
        {
            System.DayOfWeek.Sunday, System.DayOfWeek.Monday, System.DayOfWeek.Tuesday, System.DayOfWeek.Wednesday,
            System.DayOfWeek.Thursday, System.DayOfWeek.Friday, System.DayOfWeek.Saturday,
        };

        private static void AddMonthDay(List<string> parts, SchedulerRecurrenceInfo recurrenceInfo)
        {
            if (recurrenceInfo.Week == 0)
            {
                parts.Add("BYMONTHDAY=" + recurrenceInfo.DayOfMonth.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                parts.Add("BYDAY=" + ToRuleDay((DayOfWeek)(recurrenceInfo.DayOfWeek - 1)));
                parts.Add("BYSETPOS=" + recurrenceInfo.Week.ToString(CultureInfo.InvariantCulture));
            }
        }

        private static SchedulerWeekDays ToWeekDays(DayOfWeek day) => (SchedulerWeekDays)(1 << (int)day);

        private static string ToRuleDay(DayOfWeek day) => day.ToString().Substring(0, 2).ToUpperInvariant();
    }
}
