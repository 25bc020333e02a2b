using System;
using System.Collections.Generic;
using Lanrobex.Domain.Enum;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Responses.Reservation
{
    #nullable disable
    /// <summary>
    /// Built through the full constructor, Reservability, Levels and PaymentModes are never null.
    /// The deserialization constructor leaves them null and marks the model enabled.
    /// </summary>
    public class AppointmentVm : BaseVm
    {
        /// <summary>
        /// Ctor for deserialization.
        /// </summary>
        [Obsolete("Ctor for deserialization.")]
        public AppointmentVm() : base(true)
        {
            
        }

        /// <summary>
        /// A null reservability, levels or paymentModes throws ArgumentNullException. Location,
        /// name, messages and the hour counts may be null and are stored as given.
        /// </summary>
        public AppointmentVm(bool isEnabled, AppointmentTypeEnum appointmentType, Guid appointmentId, Guid organisationId, string name, DateTime startDate, int durationInMinutes, bool isDogRequired, int? hourCountBeforeOpeningReservations, int? hourCountBeforeClosingReservations, int? hourCountBeforePreventingCancelations, bool isOutOfQuotaReservationCountPerPerson, string isoCurrencySymbol, LocationDto location, Guid? organisationImageId, bool isIndividual, bool isCanceled, string cancelationMessage, ReservabilityVm reservability, List<LevelVm> levels, List<PaymentModeVm> paymentModes) : base(isEnabled)
        {
            AppointmentType = appointmentType;
            AppointmentId = appointmentId;
            OrganisationId = organisationId;
            Name = name;
            StartDate = startDate;
            DurationInMinutes = durationInMinutes;
            IsDogRequired = isDogRequired;

            HourCountBeforeOpeningReservations = hourCountBeforeOpeningReservations;
            HourCountBeforeClosingReservations = hourCountBeforeClosingReservations;
            HourCountBeforePreventingCancelations = hourCountBeforePreventingCancelations;
            IsOutOfQuotaReservationCountPerPerson = isOutOfQuotaReservationCountPerPerson;
            IsoCurrencySymbol = isoCurrencySymbol;
            Location = location;
            // Checks run in assignment order, so a null reservability is reported before a null
            // list.
            Reservability = reservability ?? throw new ArgumentNullException(nameof(reservability));

            OrganisationImageId = organisationImageId;
            IsIndividual = isIndividual;
            // CancelationMessage is stored independently of IsCanceled, so a message may be
            // present on an appointment that is not canceled.
            IsCanceled = isCanceled;
            CancelationMessage = cancelationMessage;
            Levels = levels ?? throw new ArgumentNullException(nameof(levels));
            PaymentModes = paymentModes ?? throw new ArgumentNullException(nameof(paymentModes));
        }

        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid AppointmentId { get; set; }
        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public int DurationInMinutes { get; set; }

        /// <summary>
        /// True if the client needs a dog to book an appointment.
        /// </summary>
        public bool IsDogRequired { get; set; }

        /// <summary>
        /// Number of hours before Appointment Start Date to begin reservations
        /// </summary>
        public int? HourCountBeforeOpeningReservations { get; set; }

        /// <summary>
        /// Number of hours before Appointment Start Date to shutdown reservations
        /// </summary>
        public int? HourCountBeforeClosingReservations { get; set; }

        /// <summary>
        /// Number of hours before Appointment Start Date to prevent cancelations
        /// </summary>
        public int? HourCountBeforePreventingCancelations { get; set; }

        /// <summary>
        /// When counting the number of reservations for an appointment for a client, if this options is TRUE,
        /// all reservations will be counted, otherwise only those that were not forced.
        /// On a recurring appointment, if a reservation was forced to and outside of the quota, it will be ignored if this field appears at FALSE.
        /// This is so that the manager may reject some very rare exceptions.
        /// </summary>
        public bool IsOutOfQuotaReservationCountPerPerson { get; set; }

        /// <summary>
        /// The currency symbol is stored as given and is not checked here.
        /// </summary>
        public string IsoCurrencySymbol { get; set; }
        public LocationDto Location { get; set; }
        public Guid? OrganisationImageId { get; set; }
        public bool IsIndividual { get; set; }
        public bool IsCanceled { get; set; }
        public string CancelationMessage { get; set; }
        /// <summary>
        /// Describes reservability for the appointment itself. Per-client reservability lives on
        /// ClientAppointmentVm.
        /// </summary>
        public ReservabilityVm Reservability { get; set; }
        public List<LevelVm> Levels { get; set; }
        public List<PaymentModeVm> PaymentModes { get; set; }
    }
}
