/*
 * Builds the shared Appointment shape from either a regular or a recurring appointment entity plus
 * its child activity, level and payment-mode entities. Both builders copy the common scheduling,
 * reservation, pricing and message fields one to one. They map the child lists through the MapFrom
 * overloads, so each child gets the parent's kind. A regular appointment keeps its cancelation
 * data and recurring link but has no rule or exception dates. A recurring one has no cancelation
 * or link but carries its rule and exception dates.
 */
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    /// <summary>
    /// Both methods only read their arguments and return a new Appointment.
    /// </summary>
    public static class ReservationServiceHelper
    {
        /// <summary>
        /// Sets AppointmentType to Regular and passes each child sequence to the Regular MapFrom
        /// overloads, which enumerate it once into a list. RecurrenceRule and
        /// AllRecurrenceExceptionDates are set to null, so code reading an Appointment must check
        /// AppointmentType or null before treating it as a series.
        /// </summary>
        public static Appointment BuildAppointmentFromRegular(RegularAppointmentEntity regularAppointment, IEnumerable<RegularAppointmentActivityEntity> appointmentActivities, IEnumerable<RegularAppointmentLevelEntity> appointmentLevels, IEnumerable<RegularAppointmentPaymentModeEntity> appointmentPaymentModes)
        {
            // Every shared field is copied as is, nullable hour counts and prices included, with
            // no defaults applied; cancelation values and the recurring link also come straight
            // from the entity.
            return new Appointment()
            {
                AppointmentActivities = AppointmentActivity.MapFrom(appointmentActivities),
                AppointmentLevels = AppointmentLevel.MapFrom(appointmentLevels),
                AppointmentPaymentModes = AppointmentPaymentMode.MapFrom(appointmentPaymentModes),
                AppointmentType = AppointmentTypeEnum.Regular,
                CancelationDate = regularAppointment.CancelationDate,
                CancelationMessage = regularAppointment.CancelationMessage,
                CancelationUserId = regularAppointment.CancelationUserId,
                IsCanceled = regularAppointment.IsCanceled,
                Name = regularAppointment.Name,
                DurationInMinutes = regularAppointment.DurationInMinutes,
                HourCountBeforeClosingReservations = regularAppointment.HourCountBeforeClosingReservations,
                HourCountBeforeOpeningReservations = regularAppointment.HourCountBeforeOpeningReservations,
                HourCountBeforePreventingCancelations = regularAppointment.HourCountBeforePreventingCancelations,
                Id = regularAppointment.Id,
                IsDogRequired = regularAppointment.IsDogRequired,
                IsReservableByActiveClients = regularAppointment.IsReservableByActiveClients,
                IsReservableByInactiveClients = regularAppointment.IsReservableByInactiveClients,
                IsReservableByProspects = regularAppointment.IsReservableByProspects,
                IsPriceShownToInactiveClients = regularAppointment.IsPriceShownToInactiveClients,
                IsPriceShownToProspects = regularAppointment.IsPriceShownToProspects,
                PriceForInactiveClients = regularAppointment.PriceForInactiveClients,
                PriceForProspects = regularAppointment.PriceForProspects,
                LocationId = regularAppointment.LocationId,
                OrganisationImageId = regularAppointment.OrganisationImageId,
                IsIndividual = regularAppointment.IsIndividual,
                IsOutOfQuotaReservationCountPerPerson = regularAppointment.IsOutOfQuotaReservationCountPerPerson,
                MaxActiveClientCount = regularAppointment.MaxActiveClientCount,
                MaxInactiveClientCount = regularAppointment.MaxInactiveClientCount,
                MaxProspectCount = regularAppointment.MaxProspectCount,
                MessageForActiveClients = regularAppointment.MessageForActiveClients,
                MessageForInactiveClients = regularAppointment.MessageForInactiveClients,
                MessageForProspects = regularAppointment.MessageForProspects,
                OrganisationId = regularAppointment.OrganisationId,
                AllRecurrenceExceptionDates = null,
                RecurrenceRule = null,
                RecurringAppointmentDate = regularAppointment.RecurringAppointmentDate,
                RecurringAppointmentId = regularAppointment.RecurringAppointmentId,
                ScheduleColorHex = regularAppointment.ScheduleColorHex,
                StartDate = regularAppointment.StartDate,
            };
        }

        /// <summary>
        /// Sets AppointmentType to Recurring and uses the Recurring MapFrom overloads. Only the
        /// ExceptionDate of each exception entity is kept, copied into a new list. Three exception
        /// entities give three dates in source order, and an empty sequence gives an empty list
        /// rather than null.
        /// </summary>
        public static Appointment BuildAppointmentFromRecurring(RecurringAppointmentEntity recurringAppointment, IEnumerable<RecurringAppointmentActivityEntity> appointmentActivities, IEnumerable<RecurringAppointmentLevelEntity> appointmentLevels, IEnumerable<RecurringAppointmentPaymentModeEntity> appointmentPaymentModes, IEnumerable<RecurringAppointmentExceptionEntity> recurringAppointmentExceptions)
        {
            // Cancelation is fixed at not canceled, with null date, message and user, and both
            // recurring-link fields are null. RecurrenceRule is copied as stored, and no
            // occurrences are expanded here.
            return new Appointment()
            {
                AppointmentActivities = AppointmentActivity.MapFrom(appointmentActivities),
                AppointmentLevels = AppointmentLevel.MapFrom(appointmentLevels),
                AppointmentPaymentModes = AppointmentPaymentMode.MapFrom(appointmentPaymentModes),
                AppointmentType = AppointmentTypeEnum.Recurring,
                CancelationDate = null,
                CancelationMessage = null,
                CancelationUserId = null,
                IsCanceled = false,
                Name = recurringAppointment.Name,
                DurationInMinutes = recurringAppointment.DurationInMinutes,
                HourCountBeforeClosingReservations = recurringAppointment.HourCountBeforeClosingReservations,
                HourCountBeforeOpeningReservations = recurringAppointment.HourCountBeforeOpeningReservations,
                HourCountBeforePreventingCancelations = recurringAppointment.HourCountBeforePreventingCancelations,
                Id = recurringAppointment.Id,
                IsDogRequired = recurringAppointment.IsDogRequired,
                IsReservableByActiveClients = recurringAppointment.IsReservableByActiveClients,
                IsReservableByInactiveClients = recurringAppointment.IsReservableByInactiveClients,
                IsReservableByProspects = recurringAppointment.IsReservableByProspects,
                IsPriceShownToInactiveClients = recurringAppointment.IsPriceShownToInactiveClients,
                IsPriceShownToProspects = recurringAppointment.IsPriceShownToProspects,
                PriceForInactiveClients = recurringAppointment.PriceForInactiveClients,
                PriceForProspects = recurringAppointment.PriceForProspects,
                LocationId = recurringAppointment.LocationId,
                OrganisationImageId = recurringAppointment.OrganisationImageId,
                IsIndividual = recurringAppointment.IsIndividual,
                IsOutOfQuotaReservationCountPerPerson = recurringAppointment.IsOutOfQuotaReservationCountPerPerson,
                MaxActiveClientCount = recurringAppointment.MaxActiveClientCount,
                MaxInactiveClientCount = recurringAppointment.MaxInactiveClientCount,
                MaxProspectCount = recurringAppointment.MaxProspectCount,
                MessageForActiveClients = recurringAppointment.MessageForActiveClients,
                MessageForInactiveClients = recurringAppointment.MessageForInactiveClients,
                MessageForProspects = recurringAppointment.MessageForProspects,
                OrganisationId = recurringAppointment.OrganisationId,
                AllRecurrenceExceptionDates = recurringAppointmentExceptions.Select(o => o.ExceptionDate).ToList(),
                RecurrenceRule = recurringAppointment.RecurrenceRule,
                RecurringAppointmentDate = null,
                RecurringAppointmentId = null,
                ScheduleColorHex = recurringAppointment.ScheduleColorHex,
                StartDate = recurringAppointment.StartDate,
            };
        }
    }
}
