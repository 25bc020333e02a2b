/*
 * Lists closure reasons through the base filter, sorted case-insensitively on the label column for
 * the current UI language.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.Domain.Filters.ReferenceData;

namespace Lanrobex.App.Database.ReferenceData
{
    public class ClosureReasonDao : Database.Base.BaseEntityDao<ClosureReasonEntity>
    {
        public ClosureReasonDao() : base()
        {

        }

        public async Task<List<ClosureReasonEntity>> GetAllAsync(ClosureReasonFilter filter)
        {
            // The comparison is exact: only the culture name "fr" selects French, so a name such
            // as "fr-CA" falls back to LabelEn.
            var bIsFrench = Lanrobex.Application.Resources.Resources_Strings.CultureName == "fr";

            var query = $"SELECT * from ClosureReasonEntity WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);
            }

            query += $" ORDER BY {(bIsFrench ? "LabelFr" : "LabelEn")} COLLATE NOCASE ASC ";

            return await Connection.QueryAsync<ClosureReasonEntity>(query);
        }
    }
}
