/*
 * Declares queries for subscriptions in action, returning either all of them or only the highest.
 */
using Lanrobex.App.DatabaseEntities.Account;

namespace Lanrobex.App.Services.Subscription;

public interface ISubscriptionLanrobexService
{
    Task<SubscriptionLanrobexEntity> GetHighestSubscriptionInActionAsync();
    Task<List<SubscriptionLanrobexEntity>> GetSubscriptionsInActionAsync();
}
