/*
 * Lists users, optionally limited to one organisation, applying the shared enabled and deleted
 * clauses and sorting by user name.
 */
namespace Lanrobex.App.Database.Account {
    using Lanrobex.App.Database.Base;
    using Lanrobex.App.DatabaseEntities.Account;
    using Lanrobex.Domain.Filters.Account;


    public class UserDao : BaseEntityDao<UserEntity> {
        public async Task<List<UserEntity>> GetAllAsync(UserFilter filter) {
            string sqlStatement = $"SELECT * from {nameof(UserEntity)} WHERE 1=1 ";

            if (filter is not null) {
                sqlStatement += this.GetBaseFilter(filter);
            }

            if (filter is not null && filter.OrganisationId.HasValue) {
                sqlStatement += $@" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
            }

            // Any non-empty role list throws NotImplementedException, so callers must leave Roles
            // null or empty.
            if (filter is not null && filter.Roles is not null && filter.Roles.Any()) {
                throw new NotImplementedException("Role filter is not yet implemented for Users");
            }

            // ORDER BY is appended after all conditions, so any new condition must be added before
            // this line.
            sqlStatement += " ORDER BY UserName ";

            return await this.Connection.QueryAsync<UserEntity>(sqlStatement);
        }
    }
}
