/*
 * Snapshot of a membership's name, dates and enabled value at one point in time, with the acting
 * user, a timestamp, an optional message and an optional reservation.
 */
namespace Lanrobex.Application.Responses.Client;

public class MembershipHistoryDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid MembershipId { get; set; }
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public bool IsEnabledValue { get; set; }
    public string? Message { get; set; }
    public Guid? ReservationId { get; set; }
    public Guid UserId { get; set; }
    public DateTimeOffset Date { get; set; }








}
