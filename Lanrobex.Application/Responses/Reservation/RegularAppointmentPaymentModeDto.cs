/*
 * Links a regular appointment to one payment mode by id.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RegularAppointmentPaymentModeDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RegularAppointmentId { get; set; }
    public Guid PaymentModeId { get; set; }
}
