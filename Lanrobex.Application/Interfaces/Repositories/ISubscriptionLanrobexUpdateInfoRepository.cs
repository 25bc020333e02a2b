/*
 * Declares the storage contract for subscription update-info models keyed by Guid. Apart from the
 * filtered list and the delete, every lookup is keyed by a single user id.
 */
using Lanrobex.Domain.Filters.Account;
using Lanrobex.Domain.Models.Account;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface ISubscriptionLanrobexUpdateInfoRepository : IBaseEntityRepository<Domain.Models.Account.SubscriptionLanrobexUpdateInfoModel, Guid>
{
    Task<List<SubscriptionLanrobexUpdateInfoModel>> GetAllSubscriptionLanrobexUpdateInfosAsync(SubscriptionLanrobexUpdateInfoFilter filter);
    Task<SubscriptionLanrobexUpdateInfoModel> GetSubscriptionLanrobexUpdateInfoAsync(Guid userId);
    /// <summary>
    /// The return type is a nullable DateTimeOffset, so callers must handle a null result.
    /// </summary>
    Task<DateTimeOffset?> GetLastUpdateDateAsync(Guid userId);
    Task<int> DeleteAllByUserIdAsync(Guid userId);
}
