/*
 * Holds one result row describing a membership: its id and name, its client's id and names, its
 * end date and its remaining unit count.
 */
using Lanrobex.Application.Helpers;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class ExpiringMembershipEntity
{
    [Obsolete("Constructor for SQL")]
    public ExpiringMembershipEntity()
    {
    }

    public Guid MembershipId { get; set; }
    public string? MembershipName { get; set; }
    public Guid ClientId { get; set; }
    public string? ClientFirstName { get; set; }
    public string? ClientLastName { get; set; }
    /// <summary>
    /// Recomputed on every read from the two name parts through DisplayHelper.GetFullName. It has
    /// no setter, so it is never filled from data directly.
    /// </summary>
    public string ClientFullName => DisplayHelper.GetFullName(ClientFirstName, ClientLastName);
    public DateTime? MembershipEndDate { get; set; }
    public int? MembershipRemainingUnitCount { get; set; }
}
