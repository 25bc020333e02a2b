/*
 * Carries one computed row per membership: its client, start date and three optional end dates.
 * The parameterless constructor is marked Obsolete, so any direct call in code draws a compiler
 * warning.
 */
namespace Lanrobex.App.DatabaseEntities.Client;

public class MembershipCalcValidityEntity
{
    [Obsolete("Constructor for SQL")]
    public MembershipCalcValidityEntity()
    {
    }

    public Guid MembershipId { get; set; }
    public Guid ClientId { get; set; }
    public DateTime MembershipStartDate { get; set; }
    public DateTime? MembershipEndDate { get; set; }
    public DateTime? AllUnitsUsedEndDate { get; set; }
    public DateTime? MembershipActualEndDate { get; set; }
}
