/*
 * Builds ad hoc SQL over dog rows, either by owner ids or from a DogFilter with sorting and a row
 * limit, and runs it on the async Connection or, when a connection is passed, synchronously on
 * that connection.
 */
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Database.Base;
using Lanrobex.Domain.Sorts.Dog;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using SQLite;

namespace Lanrobex.App.Database.Dog;

public class DogDao : BaseEntityDao<DogEntity>
{
    public async Task<List<DogEntity>> GetAllByClientIdsAsync(List<Guid> clientOwnerIds, bool includeDisabled, bool includeDeleted, SQLiteConnection transaction = null)
    {
        // A null or empty id list returns an empty list without running a query.
        if (clientOwnerIds == null || clientOwnerIds.Count == 0)
        {
            return new List<DogEntity>();
        }

        // Ids are written in "D" format and joined into a quoted IN list, so ids a and b give in
        // ('a','b').
        var sql = $"select * from {DogEntity.DbName} where {nameof(DogEntity.ClientIdOwner)}  in ('{string.Join("','", clientOwnerIds.Select(guid => guid.ToString("D")))}')";
        if (!includeDisabled)
        {
            sql += " AND IsEnabled=1 ";
        }

        if (!includeDeleted)
        {
            sql += " AND IsDeleted=0 ";
        }

        // With a supplied connection the query runs synchronously on it rather than on the shared
        // async Connection.
        if (transaction == null)
        {
            return await Connection.QueryAsync<DogEntity>(sql);
        }

        return transaction.Query<DogEntity>(sql);
    }

    public async Task<List<DogEntity>> GetAllAsync(DogFilter filter, DogSortEnum sort = DogSortEnum.NameAsc, int maxResultCount = 0)
    {
        // WHERE 1=1 lets every optional clause below start with AND; the join to ClientEntity
        // makes owner columns available and drops dogs whose owner row is absent.
        var sql = $"SELECT dog.* from {DogEntity.DbName} dog INNER JOIN ClientEntity client ON dog.ClientIdOwner = client.Id WHERE 1=1 ";
        if (filter != null)
        {
            // Appends whatever clauses GetBaseFilter produces for the "dog" alias before the
            // dog-specific ones.
            sql += GetBaseFilter(filter, "dog");
            if (filter.BirthDateMaxValue.HasValue)
            {
                // Both birth-date bounds compare raw tick values and are inclusive; dogs with no
                // birth date are excluded once either bound is set.
                sql += $" AND dog.BirthDate is not null AND dog.BirthDate <= {filter.BirthDateMaxValue.Value.Ticks} ";
            }

            if (filter.BirthDateMinValue.HasValue)
            {
                sql += $" AND dog.BirthDate is not null AND dog.BirthDate >= {filter.BirthDateMinValue.Value.Ticks} ";
            }

            if (filter.OrganisationId != null)
            {
                sql += $@" AND client.OrganisationId = '{filter.OrganisationId.Value:D}'" ;
            }

            if (filter.ClientIdOwner != null)
            {
                sql += $@" AND dog.ClientIdOwner = '{filter.ClientIdOwner.Value:D}'" ;
            }

            if (filter.Genders != null && filter.Genders.Count > 0)
            {
                var sqlOrs = new List<string>();
                // A null entry in Genders matches dogs with no gender; a list holding null and
                // values whose ints are 1 and 2 yields AND ( dog.GenderEnum is null OR
                // dog.GenderEnum in (1, 2) ).
                if (filter.Genders.Contains(null))
                {
                    sqlOrs.Add(" dog.GenderEnum is null ");
                }

                if (filter.Genders.Any(gender => gender != null))
                {
                    sqlOrs.Add($"dog.GenderEnum in ({string.Join(", ", filter.Genders.Where(gender => gender != null).Select(gender => (int)gender.Value))})");
                }
                sql += @" AND (" + string.Join(" OR ", sqlOrs) + " )";
            }

            // Keeps only dogs whose current level record points at one of the listed level ids.
            if (filter.LevelIds is {Count: > 0})
            {
                sql += $@" AND EXISTS (
                                SELECT 1 FROM {"DogLevelEntity"} dogLevel 
                                INNER JOIN {"LevelEntity"} level ON level.Id = dogLevel.LevelId
                                WHERE dogLevel.Id = dog.CurrentDogLevelId
                                AND level.Id in ('{string.Join("','", filter.LevelIds.Select(levelId => levelId.ToString("D")))}')
                            ) ";
            }
            
            // Keeps each owner's first N non-deleted dogs by creation date; with N = 2 and dogs
            // created A, B, C only A and B pass, and the subquery ignores IsEnabled, so a disabled
            // early dog still takes a slot.
            if (filter.MaxDogCountByClientId > 0)
            {
                sql += $@" AND dog.Id in (
	                    select dogOfOwner.Id 
	                    from DogEntity dogOfOwner 
	                    inner join ClientEntity clientOwner on clientOwner.Id = dogOfOwner.ClientIdOwner	
	                    where dogOfOwner.ClientIdOwner = dog.ClientIdOwner
                        and dogOfOwner.IsDeleted = 0
	                    order by dogOfOwner.CreationDate
	                    limit {filter.MaxDogCountByClientId}
                    )";
            }
        }

        // Any sort value other than CreationDate_Descending falls back to case-insensitive name
        // order.
        sql += sort == DogSortEnum.CreationDate_Descending
            ? " ORDER BY dog.CreationDate DESC "
            : @$" ORDER BY dog.Name COLLATE NOCASE ASC ";
        // Zero or a negative count leaves the result unlimited.
        if (maxResultCount > 0)
        {
            sql += $" LIMIT {maxResultCount} ";
        }

        return await Connection.QueryAsync<DogEntity>(sql);
    }
}
