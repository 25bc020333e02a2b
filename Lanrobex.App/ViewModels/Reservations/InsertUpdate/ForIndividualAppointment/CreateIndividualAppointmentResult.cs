/*
 * Carries the outcome of the individual appointment dialog: whether it was confirmed or cancelled,
 * plus an optional regular appointment id.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment
{
    public class CreateIndividualAppointmentResult
    {
        /// <summary>
        /// Defaults to Cancel, but the only constructor always overwrites it with the value passed
        /// in.
        /// </summary>
        public OKCancelEnum OkCancel = OKCancelEnum.Cancel;
        public Guid? RegularAppointmentId;

        public CreateIndividualAppointmentResult(OKCancelEnum okCancel, Guid? regularAppointmentId)
        {
            OkCancel = okCancel;
            RegularAppointmentId = regularAppointmentId;
        }
    }
}
