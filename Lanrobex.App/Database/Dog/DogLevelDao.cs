/*
 * Lists dog level records matching a filter, newest ObtainedDate first, on the shared or a
 * supplied connection.
 */
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Database.Base;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using SQLite;

namespace Lanrobex.App.Database.Dog;

public class DogLevelDao :  BaseEntityDao<DogLevelEntity>
{
    public async Task<List<DogLevelEntity>> GetAllAsync(DogLevelFilter filter, SQLiteConnection transaction = null)
    {
        var sql = $"SELECT * from {DogLevelEntity.DbName} WHERE 1=1 ";
        if (filter != null)
        {
            // A null alias is passed because this query uses the table without one.
            sql += GetBaseFilter(filter, null);
            if (filter.LevelId != null)
            {
                sql += $@" AND LevelId = '{filter.LevelId.Value.ToString("D")}' ";
            }

            if (filter.DogId != null)
            {
                sql += $@" AND DogId = '{filter.DogId.Value.ToString("D")}' ";
            }
        }

        sql += @$" ORDER BY ObtainedDate DESC ";

        // A supplied connection runs the query synchronously on it.
        if (transaction == null)
        {
            return await Connection.QueryAsync<DogLevelEntity>(sql);
        }

        return transaction.Query<DogLevelEntity>(sql);
    }
}
