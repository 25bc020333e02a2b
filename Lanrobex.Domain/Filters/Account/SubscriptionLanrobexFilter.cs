using Lanrobex.Domain.Enum;
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Account;

/// <summary>
/// Criteria for querying subscriptions by provider, user, external id, organisation, current-period
/// bounds and a list of statuses; each nullable member may stay unset.
/// </summary>
public class SubscriptionLanrobexFilter : BaseFilter
{
    public ProviderEnum? ProviderEnum { get; set; }
    public Guid? UserId { get; set; }
    public string ExternalId { get; set; }
    public Guid? OrganisationId { get; set; }
    public DateTime? MaxCurrentPeriodStart { get; set; }
    public DateTime? MinCurrentPeriodEnd { get; set; }
    public List<SubscriptionLanrobexStatusEnum> StatusEnums { get; set; }
}
