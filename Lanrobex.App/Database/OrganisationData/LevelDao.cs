/*
 * Lists levels filtered by organisation, by the default-puppy and default-adult flags and by
 * organisation image, and returns them in Rank order. The table is aliased as level, so the flag
 * and image conditions are written as qualified columns.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class LevelDao : Database.Base.BaseEntityDao<LevelEntity>
    {
        public LevelDao() : base()
        {

        }

        public async Task<List<LevelEntity>> GetAllAsync(LevelFilter filter)
        {
            var query = $"SELECT * from {nameof(LevelEntity)} level WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.OrganisationId != null)
                {
                    // Unlike the conditions below, this column is not qualified with the alias;
                    // with only one table in the query, both forms name the same column.
                    query += $" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
                }

                if (filter.IsDefaultPuppy != null)
                {
                    // The ToSqlValue extension turns the flag into SQL text, and the column name
                    // comes from the filter's property name.
                    query += $" AND level.{nameof(LevelFilter.IsDefaultPuppy)} = {filter.IsDefaultPuppy.Value.ToSqlValue()} ";
                }

                if (filter.IsDefaultAdult != null)
                {
                    query += $" AND level.{nameof(LevelFilter.IsDefaultAdult)} = {filter.IsDefaultAdult.Value.ToSqlValue()} ";
                }

                if (filter.OrganisationImageId != null)
                {
                    query += $" AND level.{nameof(LevelFilter.OrganisationImageId)} = '{filter.OrganisationImageId.Value.ToString("D")}' ";
                }
            }

            // No direction is given, so SQL's default ascending order applies and lower Rank
            // values come first.
            query += $" ORDER BY {nameof(LevelEntity.Rank)} ";

            return await Connection.QueryAsync<LevelEntity>(query);
        }
    }
}
