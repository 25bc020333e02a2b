// Stand-in for the enums of Syncfusion.Maui.Scheduler (not served here): the values the app uses.
namespace Syncfusion.Maui.Scheduler
{
    /// <summary>The scheduler's views (the app keeps the chosen one in its preferences by name).</summary>
    public enum SchedulerView
    {
        Day,
        Week,
        WorkWeek,
        Month,
        Agenda,
    }

    /// <summary>How a recurrence repeats.</summary>
    public enum SchedulerRecurrenceType
    {
        Daily,
        Weekly,
        Monthly,
        Yearly,
    }

    /// <summary>How a recurrence ends.</summary>
    public enum SchedulerRecurrenceRange
    {
        NoEndDate,
        EndDate,
        Count,
    }

    /// <summary>Week days of a weekly recurrence, combinable.</summary>
    [Flags]
    public enum SchedulerWeekDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
    }

    /// <summary>The part of the scheduler a tap or long press landed on.</summary>
    public enum SchedulerElement
    {
        Header,
        ViewHeader,
        SchedulerCell,
        Appointment,
        MoreAppointments,
    }
}
