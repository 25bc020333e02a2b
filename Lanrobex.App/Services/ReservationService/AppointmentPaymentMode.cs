/*
 * Links an appointment to a payment mode, in one shape for both appointment kinds. The two MapFrom
 * overloads turn recurring or regular payment-mode entities into new items. They copy Id and
 * PaymentModeId, read AppointmentId from the entity's recurring or regular parent id, and set
 * AppointmentType to match.
 */
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class AppointmentPaymentMode
    {
        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid Id { get; set; }
        public Guid AppointmentId { get; set; }
        public Guid PaymentModeId { get; set; }

        /// <summary>
        /// Each call enumerates the source once through ToList and returns a new list of new items;
        /// an empty source gives an empty list.
        /// </summary>
        public static List<AppointmentPaymentMode> MapFrom(IEnumerable<RecurringAppointmentPaymentModeEntity> appointmentPaymentModes)
        {
            return appointmentPaymentModes.Select(appointmentPaymentMode => new AppointmentPaymentMode()
            {
                Id = appointmentPaymentMode.Id,
                PaymentModeId = appointmentPaymentMode.PaymentModeId,
                AppointmentId = appointmentPaymentMode.RecurringAppointmentId,
                AppointmentType = AppointmentTypeEnum.Recurring
            }).ToList();
        }

        public static List<AppointmentPaymentMode> MapFrom(IEnumerable<RegularAppointmentPaymentModeEntity> appointmentPaymentModes)
        {
            return appointmentPaymentModes.Select(appointmentPaymentMode => new AppointmentPaymentMode()
            {
                Id = appointmentPaymentMode.Id,
                PaymentModeId = appointmentPaymentMode.PaymentModeId,
                AppointmentId = appointmentPaymentMode.RegularAppointmentId,
                AppointmentType = AppointmentTypeEnum.Regular
            }).ToList();
        }
    }
}
