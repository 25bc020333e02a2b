/*
 * Passes reference-data reads straight to data access objects for breeds, durations and closure
 * reasons. Each call creates a new DAO and returns its task without awaiting it. Find methods
 * return nullable entities, and only closure reasons take a filter.
 */
using Lanrobex.App.Database.ReferenceData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.Domain.Filters.ReferenceData;

namespace Lanrobex.App.Services.ReferenceDataService
{
    public class ReferenceDataService : IReferenceDataService
    {
        public Task<List<BreedEntity>> GetAllBreedsAsync()
        {
            return new BreedDao().GetAllAsync();
        }

        public Task<BreedEntity?> FindBreedAsync(Guid breedId)
        {
            return new BreedDao().FindAsync(breedId);
        }

        public Task<DurationEntity?> FindDurationAsync(Guid durationId)
        {
            return new DurationDao().FindAsync(durationId);
        }

        public Task<List<DurationEntity>> GetAllDurationsAsync()
        {
            return new DurationDao().GetAllAsync();
        }
        public Task<ClosureReasonEntity?> FindClosureReasonAsync(Guid closureReasonId)
        {
            return new ClosureReasonDao().FindAsync(closureReasonId);
        }
        /// <summary>
        /// The filter is handed to the DAO unchanged.
        /// </summary>
        public Task<List<ClosureReasonEntity>> GetAllClosureReasonsAsync(ClosureReasonFilter filter)
        {
            return new ClosureReasonDao().GetAllAsync(filter);
        }
    }
}
