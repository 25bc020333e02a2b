/*
 * Filters for the expiring membership chart: the organisation, a maximum remaining unit count and
 * an end-date window. Unlike the other values, which can be set later, MaxDetailCount defaults to
 * 0 and is read-only after construction.
 */
namespace Lanrobex.App.Services.Dashboard.Parameters;

public class ExpiringMembershipChartParameter
{
    public ExpiringMembershipChartParameter(Guid organisationId, int membershipMaxRemainingUnitCount, DateTime membershipMinEndDate, DateTime membershipMaxEndDate, int maxDetailCount = 0)
    {
        OrganisationId = organisationId;
        MembershipMaxRemainingUnitCount = membershipMaxRemainingUnitCount;
        MembershipMinEndDate = membershipMinEndDate;
        MembershipMaxEndDate = membershipMaxEndDate;
        MaxDetailCount = maxDetailCount;
    }

    public Guid OrganisationId { get; set; }

    public int MembershipMaxRemainingUnitCount { get; set; }

    public DateTime MembershipMinEndDate { get; set; }

    public DateTime MembershipMaxEndDate { get; set; }

    public int MaxDetailCount { get; }
}
