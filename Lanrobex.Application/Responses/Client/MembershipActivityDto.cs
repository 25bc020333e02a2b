/*
 * Links a membership to an activity, with nullable remaining and initial unit counts.
 */
namespace Lanrobex.Application.Responses.Client;

public class MembershipActivityDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid MembershipId { get; set; }
    public Guid ActivityId { get; set; }
    public int? RemainingUnitCount { get; set; }
    public int? InitialUnitCount { get; set; }

}
