/*
 * View model of one activity within a membership. It carries the full ActivityDto rather than only
 * its id, plus nullable unit counts.
 */
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Responses.Client;

public class MembershipActivityVm : BaseVm
{
    /// <summary>
    /// Passes true to the base, so instances built for deserialization start enabled.
    /// </summary>
    public MembershipActivityVm() : base(true) { }

    public MembershipActivityVm(
        bool isEnabled,
        Guid id,
        Guid membershipId,
        ActivityDto activity,
        int? remainingUnitCount,
        int? initialUnitCount) : base(isEnabled)
    {
        Id = id;
        MembershipId = membershipId;
        Activity = activity;
        RemainingUnitCount = remainingUnitCount;
        InitialUnitCount = initialUnitCount;
    }

    public Guid Id { get; set; }
    public Guid MembershipId { get; set; }
    public ActivityDto Activity { get; set; }
    public int? RemainingUnitCount { get; set; }
    public int? InitialUnitCount { get; set; }
}
