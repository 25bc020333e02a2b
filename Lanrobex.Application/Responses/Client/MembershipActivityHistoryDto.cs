/*
 * Records the remaining unit count of one membership activity at one membership history entry.
 */
namespace Lanrobex.Application.Responses.Client;

public class MembershipActivityHistoryDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid MembershipHistoryId { get; set; }
    public Guid MembershipActivityId { get; set; }
    public int? RemainingUnitCount { get; set; }

}
