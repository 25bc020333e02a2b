/*
 * Groups the inputs of one series query. These are an organisation id, a maximum remaining unit
 * count, and a window of membership end dates from MembershipMinEndDate to MembershipMaxEndDate.
 * The constructor takes them in that order and assigns each to its property.
 */
namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class ExpiringMembershipSerieParameter
{
    public ExpiringMembershipSerieParameter(Guid organisationId, int membershipMaxRemainingUnitCount, DateTime membershipMinEndDate, DateTime membershipMaxEndDate)
    {
        OrganisationId = organisationId;
        MembershipMaxRemainingUnitCount = membershipMaxRemainingUnitCount;
        MembershipMinEndDate = membershipMinEndDate;
        MembershipMaxEndDate = membershipMaxEndDate;
    }

    public Guid OrganisationId { get; set; }
    public int MembershipMaxRemainingUnitCount { get; set; }
    public DateTime MembershipMinEndDate { get; set; }
    public DateTime MembershipMaxEndDate { get; set; }
}
