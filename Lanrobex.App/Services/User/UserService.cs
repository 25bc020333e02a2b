/*
 * Reads user records through a new UserDao on each call and reports whether a user's account is
 * activated. A null id, or an id with no matching user, counts as not activated rather than
 * raising an error.
 */
using Lanrobex.App.Database;
using Lanrobex.App.Database.Account;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Domain.Filters.Account;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.User
{
    public class UserService : IUserService
    {
        public async Task<List<UserEntity>> GetAllAsync(UserFilter filter)
        {
            return await new UserDao().GetAllAsync(filter);
        }

        /// <summary>
        /// The optional SQLite connection is passed straight to the DAO, so a caller already inside
        /// a transaction can run this lookup on that same connection.
        /// </summary>
        public async Task<List<UserEntity>> FindAllAsync(IEnumerable<Guid> guids, global::SQLite.SQLiteConnection transaction = default)
        {
            return await new UserDao().FindAllAsync(guids, transaction);
        }

        public async Task<bool> IsAccountActivated(Guid? userId)
        {
            if (userId == null)
            {
                return false;
            }

            var user = await new UserDao().FindAsync(userId.Value);
            // FindAsync may return null for an unknown id; the null-conditional call with ?? false
            // turns that into false.
            return user?.IsAccountActivated() ?? false;
        }
    }
}
