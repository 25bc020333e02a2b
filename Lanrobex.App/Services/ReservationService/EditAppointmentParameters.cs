/*
 * Immutable input for an edit, holding the edit mode, kind, optional appointment id and start
 * date. AppointmentId may be null, while the constructor's type argument is not.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class EditAppointmentParameters
    {
        public EditAppointmentParameters(AppointmentEditModeEnum editMode, AppointmentTypeEnum appointmentType, Guid? appointmentId, DateTime startDate)
        {
            EditMode = editMode;
            AppointmentType = appointmentType;
            AppointmentId = appointmentId;
            StartDate = startDate;
        }

        public AppointmentEditModeEnum EditMode { get; }
        public AppointmentTypeEnum? AppointmentType { get; }
        public Guid? AppointmentId { get; }
        public DateTime StartDate { get; }
    }
}
