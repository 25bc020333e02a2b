/*
 * Exposes the SyncInfo entity through BaseDao's generic data access, adding nothing.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities;

namespace Lanrobex.App.Database;

public class SyncInfoDao:BaseDao<SyncInfo>
{
}
