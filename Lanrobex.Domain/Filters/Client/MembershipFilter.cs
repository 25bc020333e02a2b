/*
 * Criteria for querying memberships by organisation, client, minimum end date and status; statuses
 * are grouped with the date at which they are evaluated.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters;
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Client;

public class MembershipFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public Guid? ClientId { get; set; }
    public MembershipStatusesFilter MembershipStatuses { get; set; }
    public DateTime? MinEndDate { get; set; }
}

public class MembershipStatusesFilter
{
    public MembershipStatusesFilter(DateTime atDate, List<MembershipStatusEnum> membershipStatuses)
    {
        // A null status list becomes an empty one, so MembershipStatuses is not null right after
        // construction.
        MembershipStatuses = membershipStatuses ?? new List<MembershipStatusEnum>();
        AtDate = atDate;
    }

    public List<MembershipStatusEnum> MembershipStatuses { get; set; }
    public DateTime AtDate { get; set; }
}
