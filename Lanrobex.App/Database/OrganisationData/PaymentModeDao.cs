/*
 * Lists payment modes by organisation and default flag, ordered by name. The table name is written
 * out literally and aliased paymentMode, so the default-flag condition can name a qualified
 * column.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class PaymentModeDao : Database.Base.BaseEntityDao<PaymentModeEntity>
    {
        public PaymentModeDao() : base()
        {

        }

        public async Task<List<PaymentModeEntity>> GetAllAsync(PaymentModeFilter filter)
        {
            var query = $"SELECT * from PaymentModeEntity paymentMode WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.OrganisationId != null)
                {
                    query += $" AND OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'";
                }

                if (filter.IsDefault != null)
                {
                    // ToSqlValue renders the boolean, and the column name is taken from the filter
                    // property IsDefault.
                    query += $" AND paymentMode.{nameof(PaymentModeFilter.IsDefault)} = {filter.IsDefault.Value.ToSqlValue()} ";
                }
            }

            // Without COLLATE NOCASE this sort uses SQLite's default binary collation, so in ASCII
            // every upper-case initial comes before any lower-case one.
            query += $" ORDER BY {nameof(PaymentModeEntity.Name)} ";

            return await Connection.QueryAsync<PaymentModeEntity>(query);
        }
    }
}
