/*
 * Declares the storage contract for user-provider models keyed by Guid, with a filtered list
 * query, a single lookup by user and provider, and a per-user delete.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Account;
using Lanrobex.Domain.Models.Account;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IUserProviderRepository : IBaseEntityRepository<Domain.Models.Account.UserProviderModel, Guid>
{
    Task<List<UserProviderModel>> GetAllUserProvidersAsync(UserProviderFilter filter);
    /// <summary>
    /// Takes a user id and a ProviderEnum value and returns one model rather than a list.
    /// </summary>
    Task<UserProviderModel> GetEnabledByUserIdAndProviderIdAsync(Guid userId, ProviderEnum providerEnum);
    Task<int> DeleteAllByUserIdAsync(Guid userId);
}
