/*
 * Criteria for querying subscription update info by user or organisation.
 */
using System;

namespace Lanrobex.Domain.Filters.Account;

public class SubscriptionLanrobexUpdateInfoFilter : BaseFilter
{
    public Guid? UserId { get; set; }
    public Guid? OrganisationId { get; set; }
}
