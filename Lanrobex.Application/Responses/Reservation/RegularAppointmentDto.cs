/*
 * Extends the base appointment data with cancelation details and an optional link back to a
 * recurring appointment and its date.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class RegularAppointmentDto : AppointmentBaseDto
{
    public bool IsCanceled { get; set; }
    public string? CancelationMessage { get; set; }
    public Guid? CancelationUserId { get; set; }
    public DateTimeOffset? CancelationDate { get; set; } 
    public Guid? RecurringAppointmentId { get; set; } 
    public DateTime? RecurringAppointmentDate { get; set; } 

}
