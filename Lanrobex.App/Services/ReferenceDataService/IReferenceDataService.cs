/*
 * Declares read-only reference data access: breeds and durations by id or as full lists, and
 * closure reasons by id or through a filter.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.Domain.Filters.ReferenceData;

namespace Lanrobex.App.Services.ReferenceDataService
{
    public interface IReferenceDataService
    {
        Task<BreedEntity> FindBreedAsync(Guid breedId);
        Task<List<BreedEntity>> GetAllBreedsAsync();

        Task<DurationEntity> FindDurationAsync(Guid value);
        Task<List<DurationEntity>> GetAllDurationsAsync();

        Task<ClosureReasonEntity> FindClosureReasonAsync(Guid value);
        Task<List<ClosureReasonEntity>> GetAllClosureReasonsAsync(ClosureReasonFilter filter);
    }
}
