/*
 * Groups memberships, their membership activities and one change reason into a single payload;
 * nothing here checks them.
 */
using System.Collections.Generic;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.Application.Requests.Client;

public class MembershipChangeDto
{
    public List<MembershipDto> Memberships { get; set; }
    public List<MembershipActivityDto> MembershipActivities { get; set; }
    public MembershipChangeReasonDto ChangeReason { get; set; }
}
