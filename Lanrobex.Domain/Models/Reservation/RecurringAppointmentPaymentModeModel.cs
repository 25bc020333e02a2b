namespace Lanrobex.Domain.Models.Reservation
{
    /// <summary>
    /// Payment mode link for <see cref="RecurringAppointmentModel"/>.<br/>
    /// This determines in which way clients must pay to enjoy this <see cref="RecurringAppointmentModel"/>.
    /// </summary>
    public class RecurringAppointmentPaymentModeModel:BaseModel
    {
        public Guid Id { get; private set; }
        public Guid RecurringAppointmentId { get; set; }
        public Guid PaymentModeId { get; private set; }

        public RecurringAppointmentPaymentModeModel()
        {
        }

        /// <summary>
        /// Outside the class, only RecurringAppointmentId can be reassigned. Id and PaymentModeId
        /// keep their constructor values, which are Guid.Empty with the parameterless constructor.
        /// </summary>
        public RecurringAppointmentPaymentModeModel(Guid id, Guid recurringAppointmentId, Guid paymentModeId)
        {
            Id = id;
            RecurringAppointmentId = recurringAppointmentId;
            PaymentModeId = paymentModeId;
        }
    }
}
