using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Domain.Sorts.Dog;
using Lanrobex.Domain.Filters.Dog;
using SQLite;

namespace Lanrobex.App.Services.Dog;

///<summary>
/// Interface for the DogService.
///</summary>
public interface IDogService
{
    /// <summary>
    /// Retrieves all dog entities associated with a specific client ID.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <param name="includeDisabled">True if disabled dogs should be included, false otherwise.</param>
    /// <param name="includeDeleted">True if deleted dogs should be included, false otherwise. Default is false.</param>
    /// <param name="transaction">The transaction to execute the query in, or null if not using a transaction.</param>
    /// <returns>The dog entities associated with the specified client ID.</returns>
    Task<List<DogEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null);

    /// <summary>
    /// Retrieves all dog entities associated with multiple dog client IDs.
    /// </summary>
    /// <param name="clientOwnerIds">The list of dog client IDs.</param>
    /// <param name="includeDisabled">True if disabled dogs should be included, false otherwise.</param>
    /// <param name="includeDeleted">True if deleted dogs should be included, false otherwise. Default is false.</param>
    /// <param name="transaction">The transaction to execute the query in, or null if not using a transaction.</param>
    /// <returns>The dog entities associated with the specified dog client IDs.</returns>
    Task<List<DogEntity>> GetAllByClientIdsAsync(List<Guid> clientOwnerIds, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null);

    /// <summary>
    /// Saves a DogEntity asynchronously.
    /// </summary>
    /// <param name="dog">The DogEntity to be saved.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveAsync(DogEntity dog);

    /// <summary>
    /// Saves the dog asynchronously.
    /// </summary>
    /// <param name="dogChange">The dog change.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveAsync(DogChange dogChange);

    /// <summary>
    /// Saves the dog change locally.
    /// </summary>
    /// <param name="dogChange">The dog change.</param>
    /// <param name="transaction">The SQLite connection transaction.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveLocallyAsync(DogChange dogChange, SQLiteConnection transaction);

    /// <summary>
    /// Finds a dog entity by its ID.
    /// </summary>
    /// <param name="dogId">The ID of the dog.</param>
    /// <returns>The dog entity if found, otherwise null.</returns>
    Task<DogEntity> FindAsync(Guid dogId);

    /// <summary>
    /// Finds all dog entities with the given dog IDs.
    /// </summary>
    /// <param name="dogIds">The list of dog IDs to search for.</param>
    /// <returns>A list of dog entities that match the given dog IDs.</returns>
    Task<List<DogEntity>> FindAllAsync(IEnumerable<Guid> dogIds);

    /// <summary>
    /// Updates the isEnabled status of a dog in the database.
    /// </summary>
    /// <param name="dogId">The ID of the dog.</param>
    /// <param name="isEnabled">The new isEnabled status of the dog.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> UpdateIsEnabledAsync(Guid dogId, bool isEnabled);

    /// <summary>
    /// Updates the enabled status of multiple dogs.
    /// </summary>
    /// <param name="dogIds">The IDs of the dogs to update.</param>
    /// <param name="isEnabled">The new enabled status for the dogs.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> UpdateIsEnabledAsync(IEnumerable<Guid> dogIds, bool isEnabled);

    /// <summary>
    /// Deletes a dog and all its related entities asynchronously.
    /// </summary>
    /// <param name="dogId">The ID of the dog to delete.</param>
    /// <param name="isDeleted">True to delete the dog, false to restore it.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating the success of the deletion.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid dogId, bool isDeleted);

    /// <summary>
    /// Deletes a dog with all its children asynchronously.
    /// </summary>
    /// <param name="dogId">The ID of the dog to delete.</param>
    /// <param name="isDeleted">True to delete the dog, false to restore it.</param>
    /// <param name="transaction">The SQLite connection transaction.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid dogId, bool isDeleted, SQLiteConnection transaction);

    /// <summary>
    /// Deletes a dog level asynchronously.
    /// </summary>
    /// <param name="dogLevelId">The ID of the dog level to delete.</param>
    /// <param name="transaction">The transaction to use for the database operation.</param>
    /// <returns>A task representing the asynchronous operation. The task result indicates whether the deletion was successful.</returns>
    Task<bool> DeleteDogLevelAsync(Guid dogLevelId, SQLiteConnection transaction = null);

    ///<summary>
    /// Deletes all dogs with their children associated with the given dog IDs and marks them as deleted or not.
    ///</summary>
    ///<param name="dogIds">The list of dog IDs to delete.</param>
    ///<param name="isDeleted">Whether to mark the dogs and their related records as deleted or not.</param>
    ///<param name="transaction">The transaction to use for the delete operation.</param>
    Task DeleteAllWithChildrenAsync(IEnumerable<Guid> dogIds, bool isDeleted, SQLiteConnection transaction);

    /// <summary>
    /// Finds a dog level asynchronously.
    /// </summary>
    /// <param name="currentDogLevelId">The ID of the dog level.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the found DogLevelEntity.</returns>
    Task<DogLevelEntity> FindDogLevelAsync(Guid currentDogLevelId);

    /// <summary>
    /// Retrieves all dog levels for a given dog ID.
    /// </summary>
    /// <param name="dogId">The ID of the dog.</param>
    /// <param name="includeDisabled">True if disabled dog levels should be included, false otherwise.</param>
    /// <param name="includeDeleted">True if deleted dog levels should be included, false otherwise. Default is false.</param>
    /// <param name="transaction">The transaction to execute the query within. Default is null.</param>
    /// <returns>A list of DogLevelEntity representing the dog levels for the specified dog ID.</returns>
    Task<List<DogLevelEntity>> GetAllDogLevelsByDogIdAsync(Guid dogId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null);

    /// <summary>
    /// Retrieves all DogLevels based on the specified filter and sorting criteria.
    /// </summary>
    /// <param name="filter">The filter criteria for refining the results.</param>
    /// <param name="transaction">The SQLite connection transaction. Default is null.</param>
    Task<List<DogLevelEntity>> GetAllDogLevelsAsync(DogLevelFilter filter, SQLiteConnection transaction = null);

    /// <summary>
    /// Finds all dog level entities with the specified dog level IDs.
    /// </summary>
    /// <param name="dogLevelIds">The dog level IDs to search for.</param>
    /// <returns>A list of dog level entities that match the specified dog level IDs.</returns>
    Task<List<DogLevelEntity>> FindAllDogLevelAsync(IEnumerable<Guid> dogLevelIds);

    /// <summary>
    /// Saves a dog level asynchronously.
    /// </summary>
    /// <param name="dogLevel">The dog level entity to be saved.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveDogLevelAsync(DogLevelEntity dogLevel);

    /// <summary>
    /// Converts a DogEntity object to an AvatarItemWithTextViewModel object.
    /// </summary>
    /// <param name="dogEntity">The DogEntity object to convert.</param>
    /// <returns>An AvatarItemWithTextViewModel object representing the converted DogEntity object.</returns>
    Task<AvatarItemWithTextViewModel> ToAvatarItemsWithText(DogEntity dogEntity);

    /// <summary>
    /// Converts an enumerable of DogEntity objects to a list of AvatarItemWithTextViewModel objects.
    /// </summary>
    /// <param name="dogEntities">The enumerable of DogEntity objects to convert.</param>
    /// <returns>An enumerable of AvatarItemWithTextViewModel objects.</returns>
    Task<IEnumerable<AvatarItemWithTextViewModel>> ToAvatarItemsWithText(IEnumerable<DogEntity> dogEntities);

    ///<summary>
    /// Retrieves all dog entities from the database based on the specified filter.
    ///</summary>
    ///<param name="filter">The filter to apply.</param>
    ///<param name="sort">The order of the dogs.</param>
    ///<param name="maxResultCount">The maximum number of results to return. Default is 0 (unlimited).</param>
    ///<returns>A list of dog entities that match the filter.</returns>
    Task<List<DogEntity>> GetAllAsync(DogFilter filter, DogSortEnum sort = DogSortEnum.NameAsc, int maxResultCount = 0);
}
