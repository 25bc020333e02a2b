/*
 * Criteria for querying membership activities by organisation, membership and activity ids.
 */
using Lanrobex.Domain.Filters;
using System;

namespace Lanrobex.Domain.Filters.Client;

public class MembershipActivityFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public Guid? MembershipId { get; set; }
    public Guid? ActivityId { get; set; }
}
