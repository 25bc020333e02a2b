/*
 * Reads subscription rows by building a SELECT statement from a filter and running it either on
 * the shared async connection or on a caller's open synchronous transaction.
 */
namespace Lanrobex.App.Database.Account
{
    using Lanrobex.App.Database.Base;
    using Lanrobex.App.DatabaseEntities.Account;
    using Lanrobex.Domain.Filters.Account;


    public class SubscriptionLanrobexDao : BaseEntityDao<SubscriptionLanrobexEntity>
    {
        public async Task<List<SubscriptionLanrobexEntity>> GetAllAsync(SubscriptionLanrobexFilter filter, SQLite.SQLiteConnection transaction = null)
        {
            // WHERE 1=1 lets every later condition start with AND, whether or not any condition
            // comes before it.
            string sqlStatement = $"SELECT * from {nameof(SubscriptionLanrobexEntity)} WHERE 1=1 ";

            if (filter is not null)
            {
                sqlStatement += this.GetBaseFilter(filter);

                if (filter.UserId.HasValue) { sqlStatement += $@" AND UserId = '{filter.UserId.Value.ToString("D")}'"; }
                // Dates are written into the SQL as DateTime tick counts. A subscription matches
                // when its period started on or before the maximum and ends on or after the
                // minimum.
                if (filter.MaxCurrentPeriodStart.HasValue) { sqlStatement += $@" AND CurrentPeriodStart <= {filter.MaxCurrentPeriodStart.Value.Ticks}"; }
                if (filter.MinCurrentPeriodEnd.HasValue) { sqlStatement += $@" AND CurrentPeriodEnd >= {filter.MinCurrentPeriodEnd.Value.Ticks}"; }
                // Statuses are joined as their integer values, so statuses 1 and 3 give StatusEnum
                // in (1,3). A null or empty list adds no condition.
                if (filter.StatusEnums is not null && filter.StatusEnums.Any()) { sqlStatement += $@" AND StatusEnum in ({String.Join(",", filter.StatusEnums.Select(status => (int)status))})"; }
            }

            // With a transaction, the synchronous Query runs on that connection, so the read sees
            // changes already made in it.
            return transaction is null
                ? await this.Connection.QueryAsync<SubscriptionLanrobexEntity>(sqlStatement)
                : transaction.Query<SubscriptionLanrobexEntity>(sqlStatement);
        }
    }
}
