/*
 * Holds a dated client note with optional links to a reservation, a replied-to user and a pack,
 * plus flags for visibility, reading and email notification.
 */
namespace Lanrobex.Domain.Models.Client;

public class NoteModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public Guid? ReservationId { get; set; }
    public Guid? UserIdReplyTo { get; set; }
    public Guid? PackId { get; set; }
    public DateTime Date { get; set; }
    public string? Text { get; set; }
    public bool IsReminded { get; set; }
    public bool IsVisibleByClient { get; set; }
    public bool IsReadByClient { get; set; }
    public bool NotifyClientByEmail { get; set; }
}
