/*
 * Holds one result row pairing a period start date and a client id with a count, and the debugger
 * shows all three values.
 */
using System.Diagnostics;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

[DebuggerDisplay("{PeriodStartDate} {ClientId} {Count}")]
public class ClientWithReservationEntity
{
    [Obsolete("Constructor for SQL")]
    public ClientWithReservationEntity()
    {
    }

    public DateTime PeriodStartDate { get; set; }
    public Guid ClientId { get; set; }
    public int Count { get; set; }
}
