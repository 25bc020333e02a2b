/*
 * Ties a membership history entry to a membership activity with a nullable remaining unit count.
 * Only MembershipActivityId can be reassigned after construction.
 */
namespace Lanrobex.Domain.Models.Client;

public class MembershipActivityHistoryModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid MembershipHistoryId { get; private set; }
    public Guid MembershipActivityId { get; set; }
    public int? RemainingUnitCount { get; private set; }

    public MembershipActivityHistoryModel() { }

    public MembershipActivityHistoryModel(Guid id, Guid membershipHistoryId, Guid membershipActivityId, int? remainingUnitCount)
    {
        Id = id;
        MembershipHistoryId = membershipHistoryId;
        MembershipActivityId = membershipActivityId;
        RemainingUnitCount = remainingUnitCount;
    }
}
