/*
 * Typed data access for ServerAppConfigurationEntity, inheriting all members from BaseDao.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Configuration;

namespace Lanrobex.App.Database.Configuration;

public class ServerAppConfigurationDao : BaseDao<ServerAppConfigurationEntity>
{
}
