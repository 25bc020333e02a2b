/*
 * Represents an activity attached to an appointment, in one shape for both kinds. Two MapFrom
 * overloads convert recurring or regular activity entities. Each copies Id, ActivityId and
 * CostInUnit, takes AppointmentId from the entity's parent id column and sets the matching
 * AppointmentType.
 */
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class AppointmentActivity
    {
        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid Id { get; set; }
        public Guid AppointmentId { get; set; }
        public Guid ActivityId { get; set; }
        public int CostInUnit { get; set; }

        /// <summary>
        /// Builds a new list eagerly through ToList, so the source is enumerated once; an empty
        /// source gives an empty list.
        /// </summary>
        public static List<AppointmentActivity> MapFrom(IEnumerable<RecurringAppointmentActivityEntity> appointmentActivities)
        {
            return appointmentActivities.Select(appointmentActivity => new AppointmentActivity()
            {
                Id = appointmentActivity.Id,
                ActivityId = appointmentActivity.ActivityId,
                AppointmentId = appointmentActivity.RecurringAppointmentId,
                AppointmentType = AppointmentTypeEnum.Recurring,
                CostInUnit = appointmentActivity.CostInUnit
            }).ToList();
        }

        public static List<AppointmentActivity> MapFrom(IEnumerable<RegularAppointmentActivityEntity> appointmentActivities)
        {
            return appointmentActivities.Select(appointmentActivity => new AppointmentActivity()
            {
                Id = appointmentActivity.Id,
                ActivityId = appointmentActivity.ActivityId,
                AppointmentId = appointmentActivity.RegularAppointmentId,
                AppointmentType = AppointmentTypeEnum.Regular,
                CostInUnit = appointmentActivity.CostInUnit
            }).ToList();
        }
    }
}
