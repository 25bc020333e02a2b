/*
 * Links a membership to an activity with an initial and a remaining unit count. Both counts are
 * nullable and set separately, with no check that relates one to the other.
 */
namespace Lanrobex.Domain.Models.Client;

public class MembershipActivityModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid MembershipId { get; set; }
    public Guid ActivityId { get; set; }
    public int? RemainingUnitCount { get; set; }
    public int? InitialUnitCount { get; set; }

    public MembershipActivityModel() { }
    
    public MembershipActivityModel(Guid id, Guid membershipId, Guid activityId, int? remainingUnitCount, int? initialUnitCount)
    {
        Id = id;
        MembershipId = membershipId;
        ActivityId = activityId;
        RemainingUnitCount = remainingUnitCount;
        InitialUnitCount = initialUnitCount;
    }
}
