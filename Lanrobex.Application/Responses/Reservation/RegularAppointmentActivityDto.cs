/*
 * Links a regular appointment to an activity, with a non-nullable cost in units.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RegularAppointmentActivityDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RegularAppointmentId { get; set; }
    public Guid ActivityId { get; set; }
    public int CostInUnit { get; set; }

}
