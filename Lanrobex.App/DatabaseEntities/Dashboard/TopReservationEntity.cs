/*
 * Holds one result row with a client's id, optional first and last name, and a reservation count.
 * Only the parameterless constructor is provided, and it is marked Obsolete.
 */
using System.Diagnostics;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

[DebuggerDisplay("{PeriodStartDate} {Count}")]
public class TopReservationEntity
{
    [Obsolete("Constructor for SQL")]
    public TopReservationEntity()
    {
    }

    public Guid ClientId { get; set; }
    public string? ClientFirstName { get; set; }
    public string? ClientLastName { get; set; }
    public int ReservationCount { get; set; }
}
