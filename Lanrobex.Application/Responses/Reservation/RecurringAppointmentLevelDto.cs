/*
 * Links a recurring appointment to one level by id.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RecurringAppointmentLevelDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RecurringAppointmentId { get; set; }
    public Guid LevelId { get; set; }

}
