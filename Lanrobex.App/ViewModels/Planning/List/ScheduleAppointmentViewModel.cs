/*
 * Wraps either an appointment or a closure as one scheduler item with a shared set of display
 * properties, and builds the bold-title text used by the day, week and closure views. The
 * appointment constructor derives the end time and carries recurrence data, color and reservation
 * count. The closure constructor takes its end date directly and leaves recurrence, color and
 * count at their defaults. The formatted-text properties pass the name and optional lines through
 * one builder that drops empty lines.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using OneOf;

namespace Lanrobex.App.ViewModels.Planning.List
{
    /// <summary>
    /// An item of the planning scheduler: an appointment (regular, or recurring with its rule) or a closure.
    /// </summary>
    public class ScheduleAppointmentViewModel : ViewModelBase
    {
        public ScheduleAppointmentViewModel(Appointment appointment, Color color, int reservationCount, List<DateTime> allRecurrenceExceptionDates)
        {
            AppointmentOrClosure = appointment;
            Id = appointment.Id;
            Name = appointment.Name;
            StartTime = appointment.StartDate;
            // End is start plus duration in minutes: a 09:00 start with a 90 minute duration ends
            // at 10:30.
            EndTime = appointment.StartDate.AddMinutes(appointment.DurationInMinutes);
            RecurrenceRule = appointment.RecurrenceRule;
            RecurrenceId = appointment.RecurringAppointmentId;
            // Exception dates passed in take priority over the appointment's own list, and an
            // empty list is used when both are null, so readers never get null.
            AllRecurrenceExceptionDates = allRecurrenceExceptionDates ?? appointment.AllRecurrenceExceptionDates ?? [];
            IsCanceled = appointment.IsCanceled;
            Color = color;
            ReservationCount = reservationCount;
        }

        public ScheduleAppointmentViewModel(ClosureEntity closure, string closureReasonName)
        {
            AppointmentOrClosure = closure;
            Id = closure.Id;
            Name = closureReasonName;
            StartTime = closure.StartDate;
            EndTime = closure.EndDate;
            // An empty list rather than null, so code reading exception dates needs no null check
            // for closures; RecurrenceRule and RecurrenceId stay null.
            AllRecurrenceExceptionDates = [];
        }

        public OneOf<Appointment, ClosureEntity> AppointmentOrClosure { get; }

        public Guid Id { get; }

        public string Name { get; }

        public DateTime StartTime { get; }

        public DateTime EndTime { get; }

        /// <summary>
        /// RRULE of a recurring appointment; null otherwise.
        /// </summary>
        public string RecurrenceRule { get; }

        /// <summary>
        /// Id of the recurring appointment an instance (regular appointment) belongs to.
        /// </summary>
        public Guid? RecurrenceId { get; }

        /// <summary>
        /// Dates of a recurring appointment without occurrence (replaced by a regular appointment, or during a closure).
        /// </summary>
        public List<DateTime> AllRecurrenceExceptionDates { get; }

        public bool IsCanceled { get; }

        public Color Color { get; }

        public int ReservationCount { get; }

        /// <summary>
        /// Executed with the tapped occurrence date as parameter.
        /// </summary>
        public ICommand TappedCommand { get; set; }

        private string TimeText => $"{StartTime:HH:mm} - {EndTime:HH:mm}";

        /// <summary>
        /// Returns null when there are no reservations so the builder leaves the line out;
        /// otherwise the long or short resource format receives the count.
        /// </summary>
        private string ReservationCountText(bool isLong) => ReservationCount > 0
            ? string.Format(isLong ? Resources_Strings.Planning_ReservationCountLongFormat : Resources_Strings.Planning_ReservationCountShortFormat, ReservationCount)
            : null;

        public FormattedString FormattedTextForDay => BuildFormattedText(Name, TimeText, ReservationCountText(true));

        public FormattedString FormattedTextForWeek => BuildFormattedText(Name, ReservationCountText(false));

        public FormattedString FormattedTextForClosure => BuildFormattedText(Name);

        private static FormattedString BuildFormattedText(string title, params string[] lines)
        {
            var formattedString = new FormattedString();
            formattedString.Spans.Add(new Span { Text = title, FontAttributes = FontAttributes.Bold });
            // Null or empty lines are skipped, so with zero reservations the week text is only the
            // bold name; each kept line starts with a newline so it sits under the title.
            foreach (var line in lines.Where(line => !string.IsNullOrEmpty(line)))
            {
                formattedString.Spans.Add(new Span { Text = Environment.NewLine + line });
            }
            return formattedString;
        }
    }
}
