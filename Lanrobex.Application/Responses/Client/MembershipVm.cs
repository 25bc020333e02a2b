/*
 * View model of a membership with its activity view models nested inside. It is built either empty
 * for deserialization or through the full constructor.
 */
namespace Lanrobex.Application.Responses.Client;

public class MembershipVm : BaseVm
{
#pragma warning disable CA1051 // Do not declare visible instance fields

    public MembershipVm() : base(true) { }
    
    /// <summary>
    /// The list reference is stored as passed, so later changes to the caller's list show through
    /// this object.
    /// </summary>
    public MembershipVm(
       bool isEnabled,
       Guid id,
       Guid clientId,
       string name,
       DateTime startDate,
       DateTime? endDate,
      List<MembershipActivityVm> membershipActivities) : base(isEnabled)
    {
        Id = id;
        ClientId = clientId;
        Name = name;
        StartDate = startDate;
        EndDate = endDate;
        MembershipActivities = membershipActivities;
    }

    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public string Name { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public List<MembershipActivityVm> MembershipActivities { get; set; }


}
