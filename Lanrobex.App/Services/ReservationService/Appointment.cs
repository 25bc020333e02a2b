/*
 * Holds one appointment in a single shape, whether it came from a regular or a recurring entity;
 * AppointmentType tells which. Mutualized fields are filled for both kinds. Recurrence fields are
 * set only for recurring appointments, and cancelation and series-link fields only for regular
 * ones. For the other kind, ReservationServiceHelper sets these to null or false.
 */
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class Appointment
    {
        // Mutualized
        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid Id { get; set; }
        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public int DurationInMinutes { get; set; }
        public bool IsDogRequired { get; set; }
        public string ScheduleColorHex { get; set; }
        public bool IsReservableByActiveClients { get; set; }
        public bool IsReservableByInactiveClients { get; set; }
        public bool IsReservableByProspects { get; set; }
        public int MaxActiveClientCount { get; set; }
        public int MaxInactiveClientCount { get; set; }
        public int MaxProspectCount { get; set; }
        public string? MessageForActiveClients { get; set; }
        public string? MessageForInactiveClients { get; set; }
        public string? MessageForProspects { get; set; }
        /// <summary>
        /// The three hour counts are nullable and are copied from the entity as they are, with no
        /// default applied when null.
        /// </summary>
        public int? HourCountBeforeOpeningReservations { get; set; }
        public int? HourCountBeforeClosingReservations { get; set; }
        public int? HourCountBeforePreventingCancelations { get; set; }
        public bool IsPriceShownToInactiveClients { get; set; }
        public bool IsPriceShownToProspects { get; set; }
        /// <summary>
        /// Prices are nullable and sit beside the IsPriceShown flags for inactive clients and
        /// prospects; active clients have no price or flag here.
        /// </summary>
        public decimal? PriceForInactiveClients { get; set; }
        public decimal? PriceForProspects { get; set; }
        public Guid? LocationId { get; set; }
        public Guid? OrganisationImageId { get; set; }
        public bool IsIndividual { get; set; }
        public bool IsOutOfQuotaReservationCountPerPerson { get; set; }
        /// <summary>
        /// The child lists are built by the MapFrom methods, and each item carries the same
        /// AppointmentType as this appointment.
        /// </summary>
        public List<AppointmentActivity> AppointmentActivities { get; set; }
        public List<AppointmentLevel> AppointmentLevels { get; set; }
        public List<AppointmentPaymentMode> AppointmentPaymentModes { get; set; }

        // Recurring Only
        public string? RecurrenceRule { get; set; }
        /// <summary>
        /// Dates taken from the recurring appointment's exception entities; null on regular
        /// appointments.
        /// </summary>
        public List<DateTime>? AllRecurrenceExceptionDates { get; set; }

        // Regular Only
        public bool IsCanceled { get; set; }
        public string? CancelationMessage { get; set; }
        public Guid? CancelationUserId { get; set; }
        public DateTimeOffset? CancelationDate { get; set; }
        /// <summary>
        /// Copied from a regular appointment's entity and set to null on recurring ones.
        /// </summary>
        public Guid? RecurringAppointmentId { get; set; }
        public DateTime? RecurringAppointmentDate { get; set; }
    }
}
