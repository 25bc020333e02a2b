/*
 * An immutable record of one appointment touched by an edit, holding its kind, id and start time,
 * all set once through the constructor.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class EditAppointmentData
    {
        public EditAppointmentData(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime startDateTime)
        {
            AppointmentType = appointmentType;
            AppointmentId = appointmentId;
            StartDateTime = startDateTime;
        }

        public AppointmentTypeEnum AppointmentType { get; }
        public Guid AppointmentId { get; }
        public DateTime StartDateTime { get; }
    }
}
