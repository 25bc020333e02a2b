/*
 * Queries the rows that link offers to activities, narrowed by the base filter and optionally by
 * an activity id, an offer id, or both.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class OfferActivityDao : Database.Base.BaseEntityDao<OfferActivityEntity>
    {
        public OfferActivityDao() : base()
        {

        }

        public async Task<List<OfferActivityEntity>> GetAllAsync(OfferActivityFilter filter)
        {
            var query = $"SELECT * from {nameof(OfferActivityEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.ActivityId != null)
                {
                    // When both ids are set, only the links between one given activity and one
                    // given offer are returned.
                    query += $" AND ActivityId = '{filter.ActivityId.Value.ToString("D")}'";
                }

                if (filter.OfferId != null)
                {
                    query += $" AND OfferId = '{filter.OfferId.Value.ToString("D")}'";
                }
            }

            // No ORDER BY is added, so callers get rows in whatever order SQLite returns them.
            return await Connection.QueryAsync<OfferActivityEntity>(query);
        }
    }
}
