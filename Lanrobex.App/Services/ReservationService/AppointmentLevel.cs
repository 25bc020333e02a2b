/*
 * Links an appointment to a level, in one shape for both appointment kinds. The two MapFrom
 * overloads turn recurring or regular level entities into new items. They copy Id and LevelId,
 * read AppointmentId from RecurringAppointmentId or RegularAppointmentId, and set AppointmentType
 * to match.
 */
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class AppointmentLevel
    {
        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid Id { get; set; }
        public Guid AppointmentId { get; set; }
        public Guid LevelId { get; set; }

        public static List<AppointmentLevel> MapFrom(IEnumerable<RecurringAppointmentLevelEntity> appointmentLevels)
        {
            return appointmentLevels.Select(appointmentLevel => new AppointmentLevel()
            {
                Id = appointmentLevel.Id,
                LevelId = appointmentLevel.LevelId,
                AppointmentId = appointmentLevel.RecurringAppointmentId,
                AppointmentType = AppointmentTypeEnum.Recurring
            }).ToList();
        }

        /// <summary>
        /// Differs from the recurring overload only in its parent id column and the Regular type;
        /// an empty sequence yields an empty list.
        /// </summary>
        public static List<AppointmentLevel> MapFrom(IEnumerable<RegularAppointmentLevelEntity> appointmentLevels)
        {
            return appointmentLevels.Select(appointmentLevel => new AppointmentLevel()
            {
                Id = appointmentLevel.Id,
                LevelId = appointmentLevel.LevelId,
                AppointmentId = appointmentLevel.RegularAppointmentId,
                AppointmentType = AppointmentTypeEnum.Regular
            }).ToList();
        }
    }
}
