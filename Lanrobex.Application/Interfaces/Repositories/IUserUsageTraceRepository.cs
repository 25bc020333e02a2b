/*
 * Declares storage for user usage-trace models keyed by Guid. It extends the generic IRepository
 * directly and adds a per-user lookup and delete.
 */
using Lanrobex.Domain.Models.Account;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IUserUsageTraceRepository : IRepository<Domain.Models.Account.UserUsageTraceModel, Guid>
{
    Task<UserUsageTraceModel> GetByUserIdAsync(Guid userId);
    Task<int> DeleteAllByUserIdAsync(Guid userId);
}
