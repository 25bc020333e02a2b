/*
 * Reads locally stored subscriptions that are in effect right now and picks the one with the
 * highest level.
 */
using Lanrobex.App.Database.Account;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters;
using Lanrobex.Domain.Filters.Account;

namespace Lanrobex.App.Services.Subscription
{
    public class SubscriptionLanrobexService : ISubscriptionLanrobexService
    {
        /// <returns>Null if not found.</returns>
        public async Task<DatabaseEntities.Account.SubscriptionLanrobexEntity?> GetHighestSubscriptionInActionAsync()
        {
            var subscriptions = await GetSubscriptionsInActionAsync();

            // The highest numeric LevelEnum wins. Ties keep the earlier item in query order
            // because OrderByDescending is stable, and an empty list gives null.
            return subscriptions
                .OrderByDescending(subscription => (int)subscription.LevelEnum)
                .FirstOrDefault();
        }

        /// <returns>Empty if none found.</returns>
        public async Task<List<DatabaseEntities.Account.SubscriptionLanrobexEntity>> GetSubscriptionsInActionAsync()
        {
            var dao = new SubscriptionLanrobexDao();

            // In effect means not deleted or disabled, with the current UTC time as both the
            // maximum period start and the minimum period end, and a status of Active, Trialing or
            // IncompleteExpired.
            var filter = new SubscriptionLanrobexFilter()
            {
                IncludeDeleted = false,
                IncludeDisabled = false,
                MaxCurrentPeriodStart = DateTime.UtcNow,
                MinCurrentPeriodEnd = DateTime.UtcNow,
                StatusEnums = new List<SubscriptionLanrobexStatusEnum>()
                {
                    SubscriptionLanrobexStatusEnum.Active,
                    SubscriptionLanrobexStatusEnum.Trialing,
                    SubscriptionLanrobexStatusEnum.IncompleteExpired
                }
            };

            return await dao.GetAllAsync(filter);
        }
    }
}
