/*
 * Records one exception date for a recurring appointment, linked by RecurringAppointmentId. Id and
 * ExceptionDate are set only by the constructor, while the link stays publicly settable.
 */
namespace Lanrobex.Domain.Models.Reservation
{
    public class RecurringAppointmentExceptionModel:BaseModel
    {
        public Guid Id { get; private set; }
        public Guid RecurringAppointmentId { get; set; }
        public DateTime ExceptionDate { get; private set; }

        public RecurringAppointmentExceptionModel()
        {
        }

        public RecurringAppointmentExceptionModel(Guid id, Guid recurringAppointmentId, DateTime exceptionDate)
        {
            Id = id;
            RecurringAppointmentId = recurringAppointmentId;
            ExceptionDate = exceptionDate;
        }
    }
}
