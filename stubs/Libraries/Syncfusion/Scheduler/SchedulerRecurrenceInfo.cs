// Stand-in for Syncfusion.Maui.Scheduler.SchedulerRecurrenceInfo (not served here): the recurrence properties the
// repetition popup fills and SchedulerRecurrenceManager turns into an iCalendar RRULE (and back).
namespace Syncfusion.Maui.Scheduler
{
    public class SchedulerRecurrenceInfo
    {
        public SchedulerRecurrenceType RecurrenceType { get; set; } = SchedulerRecurrenceType.Daily;

        public int Interval { get; set; } = 1;

        public SchedulerRecurrenceRange RecurrenceRange { get; set; } = SchedulerRecurrenceRange.NoEndDate;

        /// <summary>End date when <see cref="RecurrenceRange"/> is EndDate.</summary>
        public DateTime EndDate { get; set; }

        /// <summary>Number of occurrences when <see cref="RecurrenceRange"/> is Count.</summary>
        public int RecurrenceCount { get; set; }

        /// <summary>Week days of a weekly recurrence.</summary>
        public SchedulerWeekDays WeekDays { get; set; }

        /// <summary>Day of the month of a monthly recurrence when <see cref="Week"/> is 0.</summary>
        public int DayOfMonth { get; set; } = 1;

        /// <summary>Week of the month of a monthly recurrence: 0 every (by day of month), 1..4 first..fourth, -1 last.</summary>
        public int Week { get; set; }

        /// <summary>Day of the week (1 = Sunday .. 7 = Saturday) of a monthly recurrence when <see cref="Week"/> is not 0.</summary>
        public int DayOfWeek { get; set; } = 1;

        /// <summary>Month of a yearly recurrence.</summary>
        public int Month { get; set; } = 1;
    }
}
