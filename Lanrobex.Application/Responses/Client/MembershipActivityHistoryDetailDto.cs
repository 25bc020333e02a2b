/*
 * Pairs one membership-activity history snapshot with the activity's id and name, for display
 * within a membership history.
 */
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;

namespace Lanrobex.Application.Responses.Client;

public class MembershipActivityHistoryDetailDto
{
    public Guid ActivityId { get; set; }
    public string ActivityName { get; set; }
    public MembershipActivityHistoryDto MembershipActivityHistory { get; set; }



}
