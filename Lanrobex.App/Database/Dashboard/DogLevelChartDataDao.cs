/*
 * Counts one organisation's dogs per current level name for a dashboard chart, returning one
 * category/count point per level in rank order.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Database.Dashboard;

public class DogLevelChartDataDao : DashboardDaoBase
{
    public virtual async Task<List<StringNumberPointEntity>> GetDataAsync(DogLevelSerieParameter parameter)
    {
        // Dogs without a current level, deleted dogs and dogs of deleted owners drop out through
        // the inner joins and filters; a null IsDogEnabled adds no enabled condition, so both
        // states are counted.
        var query = $@"
            select 
            level.Name as {nameof(StringNumberPointEntity.Category)},
            count(*) as {nameof(StringNumberPointEntity.Count)}
            from DogEntity dog
            inner join ClientEntity client on client.Id = dog.ClientIdOwner
            inner join DogLevelEntity dogLevel on dogLevel.Id = dog.CurrentDogLevelId
            inner join LevelEntity level on level.Id = dogLevel.LevelId
            where dog.IsDeleted = 0
            and client.IsDeleted = 0
            and level.OrganisationId = '{parameter.OrganisationId:D}'
            {(parameter.IsDogEnabled != null
                ? @" and dog.IsEnabled = " + parameter.IsDogEnabled.Value.ToSqlValue()
                :
                "")}
            group by level.Name
            order by level.rank
            ";
        // Each row maps onto StringNumberPointEntity through the column aliases taken from its
        // property names.
        return await Connection.QueryAsync<StringNumberPointEntity>(query);
    }
}
