/*
 * Declares the storage contract for subscription models keyed by Guid. It adds a filtered list
 * query and a delete keyed by user id rather than by organisation.
 */
using Lanrobex.Domain.Filters.Account;
using Lanrobex.Domain.Models.Account;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface ISubscriptionLanrobexRepository : IBaseEntityRepository<Domain.Models.Account.SubscriptionLanrobexModel, Guid>
{
    Task<List<SubscriptionLanrobexModel>> GetAllSubscriptionBaltosAsync(SubscriptionLanrobexFilter filter);
    Task<int> DeleteAllByUserIdAsync(Guid userId);
}
