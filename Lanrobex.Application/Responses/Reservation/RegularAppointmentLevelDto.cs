/*
 * Links a regular appointment to one level by id.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RegularAppointmentLevelDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RegularAppointmentId { get; set; }
    public Guid LevelId { get; set; }

}
