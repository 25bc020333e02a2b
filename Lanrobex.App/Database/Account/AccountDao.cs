/*
 * Exposes the base data access operations for account entities, adding nothing of its own.
 */
namespace Lanrobex.App.Database.Account {
    using Lanrobex.App.Database.Base;
    using Lanrobex.App.DatabaseEntities.Account;

    public class AccountDao : BaseDao<AccountEntity> {
    }
}
