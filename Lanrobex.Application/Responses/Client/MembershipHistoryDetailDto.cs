/*
 * Groups one membership history entry with its per-activity history details and the change
 * descriptions attached to it.
 */
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;

namespace Lanrobex.Application.Responses.Client;

public class MembershipHistoryDetailDto
{

    public MembershipHistoryDto MembershipHistory { get; set; }
    public List<MembershipActivityHistoryDetailDto> MembershipActivityHistoryDetails { get; set; }
    public List<ChangeDescription> ChangesDescriptions { get; set; }


   
}
