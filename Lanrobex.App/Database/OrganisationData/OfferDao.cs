/*
 * Lists offers that match the base filter and an optional organisation id, ordered by name with
 * letter case ignored.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class OfferDao : Database.Base.BaseEntityDao<OfferEntity>
    {
        public OfferDao() : base()
        {

        }

        public async Task<List<OfferEntity>> GetAllAsync(OfferFilter filter)
        {
            var query = $"SELECT * from {nameof(OfferEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                // A null filter skips every condition, so all offers are returned, still sorted by
                // name.
                query += GetBaseFilter(filter);

                if (filter.OrganisationId != null)
                {
                    query += $" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
                }
            }

            query += $" ORDER BY {nameof(OfferEntity.Name)} COLLATE NOCASE ASC ";

            return await Connection.QueryAsync<OfferEntity>(query);
        }
    }
}
