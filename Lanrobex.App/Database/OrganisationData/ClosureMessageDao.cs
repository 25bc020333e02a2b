/*
 * Returns closure messages that match the base filter and, when set, an organisation id and a
 * closure reason id, combined with AND. No ORDER BY is given, so the row order is left to SQLite.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class ClosureMessageDao : Database.Base.BaseEntityDao<ClosureMessageEntity>
    {
        public ClosureMessageDao() : base()
        {

        }

        public async Task<List<ClosureMessageEntity>> GetAllAsync(ClosureMessageFilter filter)
        {
            var query = $"SELECT * from {nameof(ClosureMessageEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.OrganisationId != null)
                {
                    // Column names here are taken from the filter's property names, so each one
                    // must match a column of the message table.
                    query += $" AND {nameof(ClosureMessageFilter.OrganisationId)} = '{filter.OrganisationId.Value.ToString("D")}'";
                }

                if (filter.ClosureReasonId != null)
                {
                    query += $" AND {nameof(ClosureMessageFilter.ClosureReasonId)} = '{filter.ClosureReasonId.Value.ToString("D")}'";
                }
            }

            return await Connection.QueryAsync<ClosureMessageEntity>(query);
        }
    }
}
