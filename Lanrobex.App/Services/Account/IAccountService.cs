using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;

namespace Lanrobex.App.Services.Account;

///<summary>
/// Provides methods for interacting with accounts and organisations.
/// </summary>
public interface IAccountService
{
    ///<summary>
    /// Asynchronously retrieves the saved account entity.
    /// </summary>
    /// <returns>The saved account entity.</returns>
    Task<AccountEntity> GetSavedAccountEntityAsync();

    ///<summary>
    /// Asynchronously retrieves the account details online for the specified user ID.
    /// </summary>
    /// <param name="userId">The ID of the user.</param>
    /// <returns>The account result.</returns>
    Task<ResultDto<AccountDto>> GetAccountOnlineAsync(Guid userId);

    /// <summary>
    /// Saves the account locally.
    /// </summary>
    /// <param name="accountDto">The account data transfer object.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<AccountEntity> SaveAccountLocallyAsync(AccountDto accountDto);

    /// <summary>
    /// Opens the manage billing information for the specified user.
    /// </summary>
    /// <param name="userId">The ID of the user.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task OpenManageBillingInformationAsync(Guid userId);

    /// <summary>
    /// Deletes the account online for the specified user.
    /// </summary>
    /// <param name="userId">The ID of the user.</param>
    /// <returns>The result of the delete operation.</returns>
    Task<ResultDto> DeleteAccountOnlineAsync(Guid userId);

    /// <summary>
    /// Resets the account online for the specified organization.
    /// </summary>
    /// <param name="organisationId">The ID of the organization.</param>
    /// <returns>The result of the reset operation.</returns>
    Task<ResultDto> ResetAccountOnlineAsync(Guid organisationId);

    /// <summary>
    /// Updates the user online with the specified request.
    /// </summary>
    /// <param name="request">The request containing the updated user information.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<ResultDto> UpdateUserOnlineAsync(Application.Requests.Account.UpdateUserRequest request);

    /// <summary>
    /// Updates the organisation online with the specified request.
    /// </summary>
    /// <param name="request">The request containing the updated organisation information.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<ResultDto> UpdateOrganisationOnlineAsync(Application.Requests.Account.UpdateOrganisationRequest request);

    /// <summary>
    /// Retrieves the saved organisation entity asynchronously.
    /// </summary>
    /// <param name="organisationId">The ID of the organisation.</param>
    /// <param name="transaction">The SQLite connection transaction.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the organisation entity.</returns>
    Task<OrganisationEntity> GetSavedOrganisationEntityAsync(Guid organisationId, global::SQLite.SQLiteConnection transaction = null);

    /// <summary>
    /// Retrieves the saved organisation entity asynchronously.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. The task result contains the organisation entity.</returns>
    Task<OrganisationEntity> GetSavedAccountOrganisationAsync();

    ///<summary>
    ///Filters the given collection of phone numbers to only include mobile phone numbers.
    ///</summary>
    ///<param name="phoneNumbers">The collection of phone numbers to filter.</param>
    ///<returns>A task representing the asynchronous operation. The task result contains the list of mobile phone numbers.</returns>
    Task<List<string>> FilterMobilePhonesAsync(IEnumerable<string> phoneNumbers);

    /// <summary>
    /// Reloads the account locally from the online source.
    /// </summary>
    /// <param name="userId">The ID of the user.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<ResultDto<AccountEntity>> ReloadAccountLocallyFromOnlineAsync(Guid userId);
}
