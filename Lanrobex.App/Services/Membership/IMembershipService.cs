using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using SQLite;

namespace Lanrobex.App.Services.Membership;

///<summary>
///Interface for managing membership services.
///</summary>
public interface IMembershipService
{

    /// <summary>
    /// Deletes a membership and its child entities asynchronously.
    /// </summary>
    /// <param name="membershipId">The ID of the membership to delete.</param>
    /// <param name="isDeleted">True to delete the membership, false to restore it.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean indicating the success of the deletion.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid membershipId, bool isDeleted);

    /// <summary>
    /// Deletes a membership and its associated child entities asynchronously.
    /// </summary>
    /// <param name="membershipId">The ID of the membership to delete.</param>
    /// <param name="isDeleted">True to delete the membership, false to restore it.</param>
    /// <param name="transaction">The database transaction.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains a boolean value indicating the success of the deletion.</returns>
    Task<bool> DeleteWithChildrenAsync(Guid membershipId, bool isDeleted, SQLiteConnection transaction);

    /// <summary>
    /// Deletes all memberships with their children by their IDs.
    /// </summary>
    /// <param name="membershipIds">The IDs of the memberships to delete.</param>
    /// <param name="isDeleted">Whether the memberships are deleted or not.</param>
    /// <param name="transaction">The transaction to use for the database operations.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task DeleteAllWithChildrenAsync(IEnumerable<Guid> membershipIds, bool isDeleted, SQLiteConnection transaction);

    /// <summary>
    /// Finds a membership entity asynchronously by its ID.
    /// </summary>
    /// <param name="membershipId">The ID of the membership entity to find.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the found membership entity.</returns>
    Task<MembershipEntity> FindAsync(Guid membershipId);

    /// <summary>
    /// Retrieves all memberships based on the specified filter and sorting criteria.
    /// </summary>
    /// <param name="filter">The filter criteria for refining the results.</param>
    /// <param name="transaction">The SQLite connection transaction. Default is null.</param>
    /// <param name="maxResultCount">The maximum number of results to retrieve. Default is 0 (unlimited).</param>
    /// <returns>A list of MembershipEntity objects that match the specified filter and sorting criteria.</returns>
    Task<List<MembershipEntity>> GetAllAsync(MembershipFilter filter, SQLiteConnection transaction = null, int maxResultCount = 0);

    /// <summary>
    /// Retrieves all ongoing memberships with an end date between the specified validity start and end dates in both online and local databases.
    /// </summary>
    /// <param name="validityStartDate">The start date of the validity period.</param>
    /// <param name="validityEndDate">The end date of the validity period.</param>
    /// <returns>A list of ongoing membership entities with an end date between the specified validity start and end dates.</returns>
    Task<List<MembershipEntity>> GetAllOngoingWithEndDateValidDuringPeriodAsync(DateTime validityStartDate, DateTime validityEndDate);

    /// <summary>
    /// Retrieves all memberships by client ID.
    /// </summary>
    /// <param name="clientId">The client ID.</param>
    /// <param name="includeDisabled">True if disabled memberships should be included, false otherwise.</param>
    /// <param name="includeDeleted">True if deleted memberships should be included, false otherwise. Default is false.</param>
    /// <param name="transaction">The SQLite connection transaction. Default is null.</param>
    /// <param name="maxResultCount">The maximum number of results to be returned. Default is 0 (unlimited).</param>
    Task<List<MembershipEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null, int maxResultCount = 0);

    /// <summary>
    /// Retrieves all clients with running memberships on the specified activity.
    /// </summary>
    /// <param name="activityId">The ID of the activity.</param>
    /// <param name="includeDisabledClients">True if disabled clients should be included, false otherwise.</param>
    /// <param name="includeFutureMemberships">True if future memberships should be included, false otherwise.</param>
    /// <param name="includeSuspendedMemberships">True if suspended memberships should be included, false otherwise.</param>
    /// <returns>A list of client entities with running memberships on the specified activity.</returns>
    Task<List<ClientEntity>> GetClientsWithRunningMembershipOnActivityAsync(Guid activityId, bool includeDisabledClients = true, bool includeFutureMemberships = true, bool includeSuspendedMemberships = false);

    /// <summary>
    /// Calculates the statuses of all the given memberships.
    /// </summary>
    /// <param name="membershipIds">The IDs of the memberships.</param>
    /// <returns>A list of membership statuses.</returns>
    Task<List<MembershipStatus>> CalculateAllMembershipStatusByMembershipAsync(IEnumerable<Guid> membershipIds);

    /// <summary>
    /// Calculates the membership status for a given membership ID from the local database.
    /// </summary>
    /// <param name="membershipId">The ID of the membership.</param>
    /// <returns>The MembershipStatus object representing the calculated membership status.</returns>
    Task<MembershipStatus> CalculateMembershipStatusByMembershipAsync(Guid membershipId);

    /// <summary>
    /// Calculates the membership status based on the specified membership, membership activities, and reference date.
    /// </summary>
    /// <param name="membership">The membership entity.</param>
    /// <param name="membershipActivities">The list of membership activity entities.</param>
    /// <param name="dateReference">The reference date for calculating the membership status.</param>
    /// <returns>The calculated membership status.</returns>
    /// <remarks>RunningWithAppointmentRemaining -> calculated after membership synchronized into the local database</remarks>
    MembershipStatusEnum CalculateMembershipStatusByMembership(MembershipEntity membership, List<MembershipActivityEntity> membershipActivities, DateTime dateReference);

    /// <summary>
    /// Calculates the membership status enum by client ID asynchronously from the local database.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <returns>The membership status enum.</returns>
    Task<MembershipStatusEnum> CalculateMembershipStatusEnumByClientAsync(Guid clientId);

    /// <summary>
    /// Calculates the membership status for a given client.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <returns>The membership status for the specified client.</returns>
    Task<MembershipStatusClient> CalculateMembershipStatusByClientAsync(Guid clientId);

    /// <summary>
    /// Calculates the membership status for all clients based on the provided client IDs.
    /// </summary>
    /// <param name="clientIds">The IDs of the clients.</param>
    /// <returns>A list of MembershipStatusClient objects representing the calculated membership status for each client.</returns>
    Task<List<MembershipStatusClient>> CalculateAllMembershipStatusByClientsAsync(IEnumerable<Guid> clientIds);

    /// <summary>
    /// Retrieves all membership activities based on the specified filter.
    /// </summary>
    /// <param name="filter">The filter to apply.</param>
    /// <returns>A list of MembershipActivityEntity objects that match the filter.</returns>
    Task<List<MembershipActivityEntity>> GetAllMembershipActivitiesAsync(MembershipActivityFilter filter);

    /// <summary>
    /// Finds a membership activity entity by its ID.
    /// </summary>
    /// <param name="membershipActivityId">The ID of the membership activity entity.</param>
    /// <returns>The membership activity entity if found, otherwise null.</returns>
    Task<MembershipActivityEntity> FindMembershipActivityAsync(Guid membershipActivityId);

    /// <summary>
    /// Retrieves the membership history details for a specific membership.
    /// </summary>
    /// <param name="membershipId">The ID of the membership.</param>
    /// <returns>A response containing the membership ledger balance and history information.</returns>
    Task<MembershipHistoryDetailsResponse> GetAllMembershipHistoryDetailsOnlineAsync(Guid membershipId);

    /// <summary>
    /// Updates the isEnabled status of a membership in the database.
    /// </summary>
    /// <param name="membershipId">The ID of the membership.</param>
    /// <param name="isEnabled">The new isEnabled value.</param>
    /// <returns>A task representing the asynchronous operation. The task result indicates whether the update was successful.</returns>
    Task<bool> UpdateIsEnabledAsync(Guid membershipId, bool isEnabled);

    /// <summary>
    /// Updates the isEnabled status of a membership asynchronously.
    /// </summary>
    /// <param name="membershipId">The ID of the membership.</param>
    /// <param name="isEnabled">The new isEnabled status.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the result of the update operation.</returns>
    Task<ResultDto> UpdateIsEnabledOnlineAsync(Guid membershipId, bool isEnabled);

    /// <summary>
    /// Determines whether a membership can be deleted.
    /// </summary>
    /// <param name="membershipId">The ID of the membership.</param>
    /// <returns>The result of the operation.</returns>
    Task<ResultDto> CanDeleteOnlineAsync(Guid membershipId);

    /// <summary>
    /// Deletes a membership asynchronously and returns the result.
    /// </summary>
    /// <param name="membershipId">The ID of the membership to delete.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the result of the delete operation.</returns>
    Task<ResultDto> DeleteOnlineAsync(Guid membershipId);

    /// <summary>
    /// Saves the membership change asynchronously.
    /// </summary>
    /// <param name="membershipChange">The membership change.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<ResultDto> SaveAsync(MembershipChange membershipChange);

    /// <summary>
    /// Saves the membership change locally.
    /// </summary>
    /// <param name="membershipChange">The membership change to save.</param>
    /// <param name="transaction">The database transaction.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<ResultDto> SaveLocallyAsync(MembershipChange membershipChange, SQLiteConnection transaction);

    /// <summary>
    /// Inserts or updates the membership change 
    /// </summary>
    /// <param name="membershipChange">The membership change.</param>
    /// <returns>The result of the membership change operation.</returns>
    Task<ResultDto> InsertOrUpdateMembershipChangeOnlineAsync(MembershipChange membershipChange);

    /// <summary>
    /// Retrieves the description of the validity period for a membership.
    /// </summary>
    /// <param name="endDate">The end date of the membership.</param>
    /// <returns>A string representing the validity period of the membership.</returns>
    string GetMembershipValidityDescription(DateTime? endDate);

    /// <summary>
    /// Calculates the number of clients by membership status from the local database.
    /// </summary>
    /// <param name="membershipStatus">The membership status.</param>
    /// <param name="isClientEnabled">Whether the client is disabled or not, or null for no filter on this field.</param>
    /// <returns>The number of clients.</returns>
    Task<int> CalculateClientCountByMembershipStatusAsync(MembershipStatusEnum membershipStatus, bool? isClientEnabled);

    /// <summary>
    /// Calculates the number of clients grouped by activity ID based on the specified membership status from the local database.
    /// </summary>
    /// <param name="membershipStatus">The membership status.</param>
    /// <returns>A list of CountById objects representing the number of clients grouped by activity ID.</returns>
    Task<List<CountById>> CalculateClientCountGroupedByActivityIdByMembershipStatusAsync(MembershipStatusEnum membershipStatus);

    /// <summary>
    /// Calculates the type of client based on the client ID.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <returns>The type of client.</returns>
    Task<ClientTypeEnum> CalculateClientType(Guid clientId);

    /// <summary>
    /// Determines whether the client is a prospect based on their membership status.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <returns>True if the client is a prospect, false otherwise.</returns>
    Task<bool> IsProspectAsync(Guid clientId);

    /// <summary>
    /// Checks if the given membership status indicates that the client is a prospect.
    /// </summary>
    /// <param name="membershipStatusEnum">The membership status to check.</param>
    /// <returns>True if the client is a prospect, false otherwise.</returns>
    bool IsProspect(MembershipStatusEnum membershipStatusEnum);

    /// <summary>
    /// Gets the maximum number of appointments count allowed for a membership.
    /// </summary>
    /// <param name="membershipActivityId">The membership activity ID.</param>
    /// <param name="costInUnit">The cost in unit.</param>
    /// <param name="remainingUnitCount">The remaining unit count.</param>
    /// <returns>The maximum number of appointments count allowed.</returns>
    int? GetMaxAppointmentCount(Guid? membershipActivityId, int costInUnit, int? remainingUnitCount);

    /// <summary>
    /// Extends the memberships of a client for specified activities.
    /// </summary>
    /// <param name="request">The request containing the extension details.</param>
    /// <returns>The result of the extension operation.</returns>
    Task<ResultDto> ExtendMembershipsAsync(ExtendMembershipRequest request);

    /// <summary>
    /// Gets an alert for expiring memberships for a specific client.
    /// </summary>
    /// <param name="clientId">The ID of the client.</param>
    /// <param name="membershipActivityId">The ID of the membership activity.</param>
    /// <returns>A string containing the alert for expiring memberships.</returns>
    Task<string> GetAlertForExpiringMembershipsAsync(Guid clientId, Guid? membershipActivityId);
}
