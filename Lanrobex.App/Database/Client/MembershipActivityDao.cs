/*
 * Reads membership activity rows with SELECT text built from the filter: first the base filter,
 * then optional matches on membership and activity Guids. The query runs on the inherited async
 * Connection, or synchronously on a given SQLiteConnection.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Domain.Filters.Client;

namespace Lanrobex.App.Database.Client;

public class MembershipActivityDao : BaseEntityDao<MembershipActivityEntity>
{
    /// <summary>
    /// When a connection is passed as transaction, the query runs on it synchronously instead of on
    /// Connection.
    /// </summary>
    public async Task<List<MembershipActivityEntity>> GetAllAsync(MembershipActivityFilter? filter, SQLite.SQLiteConnection? transaction = null)
    {
        string query = "SELECT * from MembershipActivityEntity WHERE 1=1 ";
        if (filter != null)
        {
            query += GetBaseFilter(filter);
            if (filter.MembershipId != null)
            {
                // The column name comes from nameof on the filter property, so it depends on the
                // column being named MembershipId.
                query += " AND " + nameof(filter.MembershipId) + " = '" + filter.MembershipId.Value.ToString("D") + "'";
            }
            if (filter.ActivityId != null)
            {
                query += " AND " + nameof(filter.ActivityId) + " = '" + filter.ActivityId.Value.ToString("D") + "'";
            }
        }

        return transaction == null ? await Connection.QueryAsync<MembershipActivityEntity>(query) : transaction.Query<MembershipActivityEntity>(query);
    }

}
