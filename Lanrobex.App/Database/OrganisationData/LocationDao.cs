/*
 * Lists locations filtered by the default and client-address flags and by organisation id, sorted
 * by name without regard to letter case.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class LocationDao : Database.Base.BaseEntityDao<LocationEntity>
    {
        public LocationDao() : base()
        {

        }

        public async Task<List<LocationEntity>> GetAllAsync(LocationFilter filter)
        {
            var query = $"SELECT * from {nameof(LocationEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.IsDefault != null)
                {
                    // Here booleans are written as the literal 1 or 0 rather than through
                    // ToSqlValue; true gives " AND IsDefault = 1".
                    query += $" AND IsDefault = {(filter.IsDefault.Value ? "1" : "0")}";
                }

                if (filter.IsClientAddress != null)
                {
                    query += $" AND IsClientAddress = {(filter.IsClientAddress.Value ? "1" : "0")}";
                }

                if (filter.OrganisationId != null)
                {
                    query += $" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
                }
            }

            // NOCASE folds only ASCII letters, so names that differ only in case sort next to each
            // other.
            query += $" ORDER BY {nameof(LocationEntity.Name)} COLLATE NOCASE ASC ";

            return await Connection.QueryAsync<LocationEntity>(query);
        }
    }
}
