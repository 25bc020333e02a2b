/*
 * Returns the history detail entries for a single membership id.
 */
namespace Lanrobex.Application.Responses.Client;

public class MembershipHistoryDetailsResponse
{
    public Guid MembershipId { get; set; }
    public List<MembershipHistoryDetailDto> MembershipHistoryDetails { get; set; }

}
