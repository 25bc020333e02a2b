/*
 * Declares user lookups by a set of ids with an optional SQLite connection, lookups by filter, and
 * account activation checks by nullable id.
 */
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Domain.Filters.Account;

namespace Lanrobex.App.Services.User
{
    public interface IUserService
    {
        Task<List<UserEntity>> FindAllAsync(IEnumerable<Guid> guids, global::SQLite.SQLiteConnection transaction = null);
        Task<List<UserEntity>> GetAllAsync(UserFilter filter);
        Task<bool> IsAccountActivated(Guid? userId);
    }
}
