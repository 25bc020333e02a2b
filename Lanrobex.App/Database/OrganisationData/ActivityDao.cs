/*
 * Reads activity rows from SQLite through the inherited connection, narrows them with the base
 * filter and an optional organisation id, and returns them sorted by name.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class ActivityDao : Database.Base.BaseEntityDao<ActivityEntity>
    {
        public ActivityDao() : base()
        {

        }

        public async Task<List<ActivityEntity>> GetAllAsync(ActivityFilter filter)
        {
            // WHERE 1=1 lets each optional condition below be appended as " AND ..." without
            // checking whether it is the first one.
            var query = $"SELECT * from {nameof(ActivityEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.OrganisationId != null)
                {
                    // The id is written in its hyphenated "D" form inside quotes, so the stored
                    // column must hold ids as that same text for the match to succeed.
                    query += $" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
                }
            }

            // COLLATE NOCASE makes the sort ignore ASCII letter case, so "archery" and "Archery"
            // sort together.
            query += $" ORDER BY {nameof(ActivityEntity.Name)} COLLATE NOCASE ASC ";

            return await Connection.QueryAsync<ActivityEntity>(query);
        }
    }
}
