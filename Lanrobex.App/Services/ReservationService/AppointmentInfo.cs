/*
 * Identifies one appointment instance by kind, id and instance date; ConvertToDto copies the three
 * values into an AppointmentInfoDto in the same order.
 */
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class AppointmentInfo
    {
        public AppointmentInfo(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime instanceDate)
        {
            AppointmentType = appointmentType;
            AppointmentId = appointmentId;
            InstanceDate = instanceDate;
        }

        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid AppointmentId { get; set; }
        /// <summary>
        /// The properties stay settable, so a later change shows up in the next ConvertToDto call.
        /// </summary>
        public DateTime InstanceDate { get; set; }

        public AppointmentInfoDto ConvertToDto()
        {
            return new AppointmentInfoDto(AppointmentType, AppointmentId, InstanceDate);
        }
    }
}
