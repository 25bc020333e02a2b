/*
 * Carries the detail rows for the expired membership chart. The list is required, and each row
 * pairs a membership with its client.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class ExpiredMembershipChartData(List<ExpiredMembershipData> details)
{
    public List<ExpiredMembershipData> Details { get; } = details ?? throw new ArgumentNullException(nameof(details));
}

/// <summary>
/// One row per membership, with ids and display names for both the membership and the client, its
/// actual end date, and two independent flags for end date reached and units consumed.
/// </summary>
public class ExpiredMembershipData
{
    public ExpiredMembershipData(
        Guid membershipId, string membershipName,
        Guid clientId, string clientFullName,
        DateTime membershipActualEndDate, bool isMembershipEndDateReached, bool isMembershipUnitConsumed)
    {
        MembershipId = membershipId;
        MembershipName = membershipName;
        ClientId = clientId;
        ClientFullName = clientFullName;
        MembershipActualEndDate = membershipActualEndDate;
        IsMembershipEndDateReached = isMembershipEndDateReached;
        IsMembershipUnitConsumed = isMembershipUnitConsumed;
    }

    #region Membership

    public Guid MembershipId { get; set; }

    public string MembershipName { get; set; }

    #endregion

    #region Client

    public Guid ClientId { get; set; }

    public string ClientFullName { get; set; }

    #endregion

    public DateTime MembershipActualEndDate { get; set; }

    public bool IsMembershipEndDateReached { get; set; }

    public bool IsMembershipUnitConsumed { get; set; }
}
