/*
 * Declares the storage contract for user models keyed by Guid, together with the identity accounts
 * behind them. It covers account creation and deletion, lookups by email, user id and
 * organisation, and filtered queries.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Account;
using Lanrobex.Domain.Models.Account;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IUsersRepository : IBaseEntityRepository<Domain.Models.Account.UserModel, Guid>
{
    /// <summary>
    /// Returns the Guid of the new account instead of a model.
    /// </summary>
    Task<Guid> CreateIdentityAccountAsync(NewIdentityAccountRequest identityAccountModel);
    Task<bool> DeleteAccountByIdAsync(Guid userId);
    /// <summary>
    /// The emailConfirmed argument is nullable, and the result is a list, so one email can yield
    /// several accounts.
    /// </summary>
    Task<List<IdentityAccountModel>> GetAllIdentityAccountsByEmailAsync(string email, bool? emailConfirmed);
    Task<IdentityAccountModel> GetIdentityAccountByUserIdAsync(Guid userId);
    /// <summary>
    /// The result maps each user id to its list of RoleEnum values rather than returning user
    /// models.
    /// </summary>
    Task<Dictionary<Guid, List<RoleEnum>>> GetAllUserIdsWithRolesAsync(UserFilter filter);
    Task<UserModel> GetUserByIdAsync(Guid userId);
    Task<List<UserModel>> GetUsersByOrganisationIdAsync(Guid organisationId);
    Task<List<UserModel>> GetAllUsersAsync(UserFilter filter);
}
