/*
 * Subscription data model that links a user to a provider subscription through an external id,
 * with level, status, start date and current period dates. The full constructor assigns all ten
 * properties. The obsolete parameterless one leaves Guid.Empty ids, default enum values, a null
 * external id, DateTime.MinValue dates and false for cancel at period end.
 */
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Domain.Models.Account;

public class SubscriptionLanrobexModel : BaseModel
{
    [Obsolete("Constructor for Automapper")]
    public SubscriptionLanrobexModel() { }

    /// <summary>
    /// Dates are plain DateTime values stored as passed, so their Kind comes from the caller, and
    /// nothing checks that the period start precedes its end.
    /// </summary>
    public SubscriptionLanrobexModel(Guid id, Guid userId, ProviderEnum providerEnum, string externalId, SubscriptionLanrobexLevelEnum levelEnum, SubscriptionLanrobexStatusEnum statusEnum, DateTime startDate, DateTime currentPeriodStart, DateTime currentPeriodEnd, bool cancelAtPeriodEnd) : base()
    {
        Id = id;
        UserId = userId;
        ProviderEnum = providerEnum;
        ExternalId = externalId;
        LevelEnum = levelEnum;
        StatusEnum = statusEnum;
        StartDate = startDate;
        CurrentPeriodStart = currentPeriodStart;
        CurrentPeriodEnd = currentPeriodEnd;
        CancelAtPeriodEnd = cancelAtPeriodEnd;
    }


    public Guid Id { get; set; }
    public Guid UserId { get; set; }
    public ProviderEnum ProviderEnum { get; set; }
    public string ExternalId { get; set; }
    public SubscriptionLanrobexLevelEnum LevelEnum { get; set; }
    public SubscriptionLanrobexStatusEnum StatusEnum { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime CurrentPeriodStart { get; set; }
    public DateTime CurrentPeriodEnd { get; set; }
    public bool CancelAtPeriodEnd { get; set; }
}
