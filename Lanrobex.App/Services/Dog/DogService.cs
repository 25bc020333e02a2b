/*
 * Reads and writes dogs, their levels and photo images through data-access objects created fresh
 * for each call, and turns dogs into avatar view models. Public saves go through the sync service
 * with two delegates: one that stores the entity as it is and one that first clears its pending
 * changes and returns it. Writes spanning several tables run inside one transaction from the
 * secure connection, and overloads that take a transaction let callers fold these steps into a
 * larger one.
 */
using Lanrobex.App.Database.Dog;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Extensions;
using Lanrobex.Application.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Domain.Sorts.Dog;
using Lanrobex.Domain.Filters.Dog;
using SQLite;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

namespace Lanrobex.App.Services.Dog
{
    public class DogService : IDogService
    {
        /// <summary>
        /// Resolved from the container on every access rather than held in a field.
        /// </summary>
        public ISyncService SyncService => IoC.Resolve<ISyncService>();
        
        public async Task<DogEntity> FindAsync(Guid dogId)
        {
            return await new DogDao().FindAsync(dogId);
    }

        public Task<List<DogEntity>> FindAllAsync(IEnumerable<Guid> dogIds)
        {
            return new DogDao().FindAllAsync(dogIds);
        }

        public async Task<List<DogEntity>> GetAllAsync(DogFilter filter, DogSortEnum sort = DogSortEnum.NameAsc, int maxResultCount = 0)
        {
            return await new DogDao()
                .GetAllAsync(filter, sort, maxResultCount);
        }
        
        public async Task<List<DogEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null)
        {
            // Wraps the single id in a list so both overloads share one query path.
            return await GetAllByClientIdsAsync(new List<Guid>() { clientId }, includeDisabled, includeDeleted, transaction);
        }

        public async Task<List<DogEntity>> GetAllByClientIdsAsync(List<Guid> clientOwnerIds, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null)
        {
            return await new DogDao()
                .GetAllByClientIdsAsync(clientOwnerIds, includeDisabled, includeDeleted, transaction);
        }
        
        public async Task<List<DogLevelEntity>> GetAllDogLevelsByDogIdAsync(Guid dogId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null)
        {
            // Builds a filter for one dog; the overload below takes a filter built by the caller
            // instead.
            return await new DogLevelDao()
                .GetAllAsync(new DogLevelFilter
                {
                    DogId = dogId,
                    IncludeDisabled = includeDisabled,
                    IncludeDeleted = includeDeleted
                }, transaction);
        }

        public async Task<List<DogLevelEntity>> GetAllDogLevelsAsync(DogLevelFilter filter, SQLiteConnection transaction = null)
        {
            return await new DogLevelDao()
                .GetAllAsync(filter, transaction);
        }
        
        public Task SaveAsync(DogEntity dog)
        {
            // The second delegate clears pending changes on the entity before storing it; which
            // delegate runs is decided by the sync service.
            return SyncService.ExecuteAndPushOfflineFeature(
                () => SaveLocallyAsync(dog),
                () => SaveLocallyAsync(dog.ClearPendingChanges()));
        }

        private Task SaveLocallyAsync(DogEntity dog)
        {
            return new DogDao()
                .InsertOrReplaceAsync(dog);
        }

        public Task SaveAsync(DogChange dogChange)
        {
            return SyncService.ExecuteAndPushOfflineFeature(
                () => SaveLocallyAsync(dogChange),
                () => SaveLocallyAsync(dogChange.ClearPendingChanges()));
        }

        private async Task SaveLocallyAsync(DogChange dogChange)
        {
            // Runs the multi-table save inside one transaction so the dog, level and photo rows
            // are written together.
            await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async transaction =>
            {
                await SaveLocallyAsync(dogChange, transaction);
            });
        }

        public async Task SaveLocallyAsync(DogChange dogChange, SQLiteConnection transaction)
        {
                // The dog row is always written; the level and image rows only when present in the
                // change.
                await new DogDao()
                    .InsertOrReplaceAsync(dogChange.Dog, transaction);

                if (dogChange.DogLevel != null)
                {
                    await new DogLevelDao()
                        .InsertOrReplaceAsync(dogChange.DogLevel, transaction);
                }

                if (dogChange.OrganisationImagePhoto != null)
                {
                    await new OrganisationImageDao()
                        .InsertOrReplaceAsync(dogChange.OrganisationImagePhoto, transaction);
                }
             
        }
        
        public Task<bool> UpdateIsEnabledAsync(Guid dogId, bool isEnabled)
        {
            return new DogDao().UpdateIsEnabledAsync(dogId, isEnabled);
        }

        public async Task<bool> UpdateIsEnabledAsync(IEnumerable<Guid> dogIds, bool isEnabled)
        {
            // Starts true and turns false on any failed update, but keeps updating the remaining
            // dogs; an empty list yields true. Updates run one at a time.
            var result = true;
            foreach (var dogId in dogIds)
            {
                if (!await UpdateIsEnabledAsync(dogId, isEnabled))
                {
                    result = false;
                }
            }

            return result;
        }
        
        public async Task<bool> DeleteWithChildrenAsync(Guid dogId, bool isDeleted)
        {
            // Captured by the lambda, since the transaction callback returns no value.
            var result = false;
            await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async transaction =>
            {
                result = await DeleteWithChildrenAsync(dogId, isDeleted, transaction);
            });

            return result;
        }
        
        public async Task<bool> DeleteWithChildrenAsync(Guid dogId, bool isDeleted, SQLiteConnection transaction)
        {
            var success = await new DogDao()
                .DeleteAsync(dogId, isDeleted, transaction);
            
            // When deleting, only levels not yet deleted are fetched; when restoring (isDeleted
            // false), deleted levels are included so they can be brought back. Disabled levels are
            // included either way.
            var dogLevels = await GetAllDogLevelsByDogIdAsync(dogId, includeDisabled: true, includeDeleted: !isDeleted, transaction: transaction);
            await new DogLevelDao()
                .DeleteAllAsync(dogLevels.Select(entity => entity.Id), isDeleted, transaction);

            // Reflects only the dog row; the level update does not affect the returned value.
            return success;
        }
        
        public Task<bool> DeleteDogLevelAsync(Guid dogLevelId, SQLiteConnection transaction = null)
        {
            // Always passes isDeleted true, so this method only deletes and never restores.
            return new DogLevelDao()
                .DeleteAsync(dogLevelId, isDeleted: true, transaction);
        }
        
        public async Task DeleteAllWithChildrenAsync(IEnumerable<Guid> dogIds, bool isDeleted, SQLiteConnection transaction)
        {
            // Runs sequentially on the shared transaction and ignores each dog's result.
            foreach (var dogId in dogIds)
            {
                await DeleteWithChildrenAsync(dogId, isDeleted, transaction);
            }
        }
        
        public Task<DogLevelEntity> FindDogLevelAsync(Guid dogLevelId)
        {
            return new DogLevelDao().FindAsync(dogLevelId);
        }

        public Task<List<DogLevelEntity>> FindAllDogLevelAsync(IEnumerable<Guid> dogLevelIds)
        {
            return new DogLevelDao().FindAllAsync(dogLevelIds);
        }
        
        public Task SaveDogLevelAsync(DogLevelEntity dogLevel)
        {
            return SyncService.ExecuteAndPushOfflineFeature(
                () => SaveDogLevelLocallyAsync(dogLevel),
                () => SaveDogLevelLocallyAsync(dogLevel.ClearPendingChanges()));
        }

        private Task SaveDogLevelLocallyAsync(DogLevelEntity dogLevel)
        {
            return new DogLevelDao().InsertOrReplaceAsync(dogLevel);
        }

        public async Task<AvatarItemWithTextViewModel> ToAvatarItemsWithText(DogEntity dogEntity)
        {
            if (dogEntity is null)
            {
                return null;
            }

            // Reuses the collection overload; a single dog yields at most one item.
            var items = await ToAvatarItemsWithText(new List<DogEntity>() { dogEntity });
            return items?.FirstOrDefault();
        }
        
        public async Task<IEnumerable<AvatarItemWithTextViewModel>> ToAvatarItemsWithText(IEnumerable<DogEntity> dogEntities)
        {
            if (dogEntities == null)
            {
                return null;
            }
            
            // An empty input returns early with an empty list, skipping the photo and premium
            // lookups.
            if (!dogEntities.Any())
            {
                return new List<AvatarItemWithTextViewModel>();
            }

            // Fetches all referenced photos in one call, leaving out dogs without a photo id.
            var dogPhotos = await new OrganisationImageDao().FindAllAsync(dogEntities.Where(dogEntity => dogEntity.OrganisationImageIdPhoto.HasValue)
                .Select(dogEntity => dogEntity.OrganisationImageIdPhoto.Value));
            // Queried once for the whole batch and checked per dog below.
            var lockedDogsReport = await IoC.Resolve<IPremiumService>().GetLockedDogsAsync();
            var items = new List<AvatarItemWithTextViewModel>(dogEntities.Count());
            // Enabled dogs come first, and within each group dogs with a photo precede those
            // without, since false sorts before true; ties keep input order. For example disabled
            // A with photo, enabled B without, enabled C with photo sorts as C, B, A.
            foreach (var dog in from dog in dogEntities
                         orderby dog.IsEnabled descending, dog.OrganisationImageIdPhoto == null
                         select dog)
            {
                // A photo id with no matching row leaves photo null, so the image source is built
                // from a null string.
                var photo = dog.OrganisationImageIdPhoto.HasValue
                    ? dogPhotos.FirstOrDefault(photo => photo.Id == dog.OrganisationImageIdPhoto.Value)
                    : null;
                var item = new AvatarItemWithTextViewModel(
                    id: dog.Id,
                    imageSource: (photo?.ImageBase64).Base64ToImageSource(),
                    title: dog.Name.GetAvatarAcronym(),
                    text: dog.Name + (dog.IsEnabled ? "" : $" ({Lanrobex.Application.Resources.Resources_Strings.Generic_Archived})"),
                    isSelected: dog.IsEnabled,
                    isLocked: lockedDogsReport.IsLocked(dog.Id));
                items.Add(item);
            }

            return items;
        }
    }
}
