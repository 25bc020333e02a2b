namespace Lanrobex.Domain.Models.Reservation
{
    /// <summary>
    /// Payment mode link for <see cref="RegularAppointmentModel"/>.<br/>
    /// This determines in which way clients must pay to enjoy this <see cref="RegularAppointmentModel"/>.
    /// </summary>
    public class RegularAppointmentPaymentModeModel :
        BaseModel
    {
        /// <summary>
        /// All three identifiers are publicly settable here, whereas the recurring payment mode
        /// link keeps Id and PaymentModeId fixed after construction.
        /// </summary>
        public Guid Id { get; set; }
        public Guid RegularAppointmentId { get; set; }
        public Guid PaymentModeId { get; set; }

        public RegularAppointmentPaymentModeModel()
        {
        }

        public RegularAppointmentPaymentModeModel(Guid id, Guid regularAppointmentId, Guid paymentModeId)
        {
            Id = id;
            RegularAppointmentId = regularAppointmentId;
            PaymentModeId = paymentModeId;
        }
    }
}
