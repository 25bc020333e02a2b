/*
 * Answers whether a dog is locked: a null id list locks no dog, while any other list locks every
 * dog whose id it lacks, an empty list included.
 */
using Lanrobex.App.Services.Client;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Sorts.Client;

namespace Lanrobex.App.Services.Premium
{
    public class LockedDogsReport
    {
        public LockedDogsReport(List<Guid> unlockedDogIds)
        {
            UnlockedDogIds = unlockedDogIds;
        }

        List<Guid> UnlockedDogIds;

        public bool IsLocked(Guid dogId)
        {
            return UnlockedDogIds != null && !UnlockedDogIds.Contains(dogId);
        }
    }
}
