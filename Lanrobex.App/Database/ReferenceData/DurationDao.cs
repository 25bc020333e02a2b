/*
 * Loads every duration through the base DAO and sorts them in memory by years, then months, then
 * days.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.Domain.Filters.ReferenceData;

namespace Lanrobex.App.Database.ReferenceData
{
    public class DurationDao : Database.Base.BaseEntityDao<DurationEntity>
    {
        public DurationDao() : base() { }

        public override async Task<List<DurationEntity>> GetAllAsync()
        {
            var durations = await base.GetAllAsync();

            // Fields are compared one at a time, so 0 years and 13 months sorts before 1 year and
            // 0 months.
            return durations
                .OrderBy(duration => duration.YearCount)
                .ThenBy(duration => duration.MonthCount)
                .ThenBy(duration => duration.DayCount)
                .ToList();
        }
    }
}
