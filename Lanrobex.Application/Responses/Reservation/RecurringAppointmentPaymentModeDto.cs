/*
 * Links a recurring appointment to one payment mode by id.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RecurringAppointmentPaymentModeDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RecurringAppointmentId { get; set; }
    public Guid PaymentModeId { get; set; }
}
