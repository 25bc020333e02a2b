using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Sorts.Client;
using SQLite;

namespace Lanrobex.App.Services.Client;

/// <summary>
/// Interface for the ClientService class.
/// </summary>
public interface IClientService
{
    /// <summary>
    /// Retrieves a list of client entities based on the specified filter and sorting criteria.
    /// </summary>
    /// <param name="filter">The filter to apply on the clients.</param>
    /// <param name="sort">The sorting criteria to apply on the clients.</param>
    /// <param name="maxResultCount">The maximum number of results to return.</param>
    /// <returns>A list of client entities that match the specified filter and sorting criteria.</returns>
    Task<List<ClientEntity>> GetAllAsync(ClientFilter filter, ClientSortEnum sort = ClientSortEnum.LastNameFirstName, int maxResultCount = 0);

    /// <summary>
    /// Retrieves all clients with ongoing membership asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains a list of client entities.</returns>
    Task<List<ClientEntity>> GetAllClientsWithOngoingMembershipAsync();

    /// <summary>
    /// Saves the specified client change.
    /// </summary>
    /// <param name="clientChange">The client change containing the client details to be saved.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveAsync(ClientChange clientChange);

    /// <summary>
    /// Saves the client and related entities asynchronously.
    /// </summary>
    /// <param name="clientChange">The client change.</param>
    /// <param name="dogChange">The dog change.</param>
    /// <param name="membershipChange">The membership change.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveAsync(ClientChange clientChange, Dog.DogChange dogChange, Membership.MembershipChange membershipChange);

    /// <summary>
    /// Finds a client entity by its ID.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <returns>The client entity if found, otherwise null.</returns>
    Task<ClientEntity> FindAsync(Guid clientId);

    /// <summary>
    /// Finds all client entities with the given client IDs.
    /// </summary>
    /// <param name="clientIds">The client IDs to search for.</param>
    /// <returns>A list of client entities that match the given client IDs.</returns>
    Task<List<ClientEntity>> FindAllAsync(IEnumerable<Guid> clientIds);

    /// <summary>
    /// Updates the isEnabled status of a client.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <param name="isEnabled">The new isEnabled status of the client.</param>
    /// <param name="shouldCascadeOnDogs">Indicates whether the update should cascade on the client's dogs.</param>
    /// <remarks>Cascade will also update dog's isEnabled</remarks>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> UpdateIsEnabledAsync(Guid clientId, bool isEnabled, bool shouldCascadeOnDogs = false);

    /// <summary>
    /// Updates the isEnabled status of multiple clients.
    /// </summary>
    /// <param name="clientIds">The IDs of the clients to update.</param>
    /// <param name="isEnabled">The new isEnabled status for the clients.</param>
    /// <param name="shouldCascadeOnDogs">Indicates whether the update should cascade on the clients' dogs.</param>
    /// <remarks>Cascade will also update dog's isEnabled</remarks>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> UpdateIsEnabledAsync(IEnumerable<Guid> clientIds, bool isEnabled, bool shouldCascadeOnDogs = false);

    /// <summary>
    /// Deletes a client and all its related entities asynchronously.
    /// </summary>
    /// <param name="clientId">The ID of the client to delete.</param>
    /// <param name="isDeleted">A boolean indicating whether the client is deleted.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating the success of the deletion.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid clientId, bool isDeleted);

    /// <summary>
    /// Deletes a client and all its related entities asynchronously.
    /// </summary>
    /// <param name="clientId">The ID of the client to delete.</param>
    /// <param name="isDeleted">A boolean indicating whether the client is deleted.</param>
    /// <param name="transaction">The SQLite connection transaction.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating the success of the deletion.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid clientId, bool isDeleted, SQLiteConnection transaction);

    /// <summary>
    /// Deletes all clients and their related entities given their IDs.
    /// </summary>
    /// <param name="clientIds">The IDs of the clients to delete.</param>
    /// <param name="isDeleted">A boolean indicating whether the client is deleted.</param>
    /// <param name="transaction">The SQLite connection transaction (optional).</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task DeleteAllWithChildrenAsync(IEnumerable<Guid> clientIds, bool isDeleted, SQLiteConnection transaction = null);
}
