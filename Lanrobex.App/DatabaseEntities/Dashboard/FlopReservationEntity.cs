/*
 * Holds one result row with a client's id, optional first and last name, and a non-nullable last
 * presence date.
 */
namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class FlopReservationEntity
{
    [Obsolete("Constructor for SQL")]
    public FlopReservationEntity()
    {
    }

    public Guid ClientId { get; set; }
    public string? ClientFirstName { get; set; }
    public string? ClientLastName { get; set; }
    public DateTime LastPresenceDate { get; set; }
}
