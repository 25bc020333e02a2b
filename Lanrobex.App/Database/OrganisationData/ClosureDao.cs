/*
 * Builds a closure query in a StringBuilder, adding one condition for each filter field that is
 * set, then sorts newest first and optionally caps the row count. Date bounds are compared as
 * DateTime tick counts. Each minimum is inclusive and each maximum is exclusive, so every pair
 * forms a half-open range.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;
using System.Text;

namespace Lanrobex.App.Database.OrganisationData
{
    public class ClosureDao : Database.Base.BaseEntityDao<ClosureEntity>
    {
        public ClosureDao() : base()
        {

        }

        public async Task<List<ClosureEntity>> GetAllAsync(ClosureFilter filter, int maxResultCount = 0)
        {
            var query = new StringBuilder();
            query.Append($"SELECT * from {nameof(ClosureEntity)} WHERE 1=1 ");

            if (filter != null)
            {
                query.Append(GetBaseFilter(filter));

                if (filter.OrganisationId != null)
                {
                    // The column name comes from the filter's property name, so this works only
                    // while the filter property and the table column are both named
                    // OrganisationId.
                    query.Append($" AND {nameof(ClosureFilter.OrganisationId)} = '{filter.OrganisationId.Value.ToString("D")}'");
                }

                if (filter.MinEndDate != null)
                {
                    // Example: a MinEndDate at one midnight and a MaxEndDate at the next midnight
                    // select closures ending on that day, including the first midnight and
                    // excluding the second.
                    query.Append($" AND {nameof(ClosureEntity.EndDate)} >= {filter.MinEndDate.Value.Ticks} ");
                }

                if (filter.MaxEndDate != null)
                {
                    query.Append($" AND {nameof(ClosureEntity.EndDate)} < {filter.MaxEndDate.Value.Ticks} ");
                }

                if (filter.MinStartDate != null)
                {
                    query.Append($" AND {nameof(ClosureEntity.StartDate)} >= {filter.MinStartDate.Value.Ticks} ");
                }

                if (filter.MaxStartDate != null)
                {
                    query.Append($" AND {nameof(ClosureEntity.StartDate)} < {filter.MaxStartDate.Value.Ticks} ");
                }

                if (filter.MinMessageStartDate != null)
                {
                    query.Append($" AND MessageStartDate >= {filter.MinMessageStartDate.Value.Ticks} ");
                }

                if (filter.MaxMessageStartDate != null)
                {
                    query.Append($" AND MessageStartDate < {filter.MaxMessageStartDate.Value.Ticks} ");
                }

                if (filter.HasMessage != null)
                {
                    // True gives "Message is not null" and false gives "Message is  null"; the
                    // doubled space does not matter to SQL.
                    query.Append($" AND Message is {(filter.HasMessage.Value ? "not" : "")} null ");
                }
            }

            // Later starts come first, and closures that share a start are ordered by the later
            // end first.
            query.Append($" ORDER BY {nameof(ClosureEntity.StartDate)} DESC, {nameof(ClosureEntity.EndDate)} DESC");

            // A count of zero or below adds no LIMIT, so every matching row is returned.
            if (maxResultCount > 0)
            {
                query.Append($" LIMIT {maxResultCount} ");
            }

            return await Connection.QueryAsync<ClosureEntity>(query.ToString());
        }
    }
}
