/*
 * Keeps the connected account in the local database and refreshes it from the server. A failed web
 * response is turned into a ResultDto by GetResponseResultAsync, so callers check Succeeded rather
 * than catching. Calls that change server data run inside SyncService.ExecuteAndSyncOnlineFeature.
 * After a successful user update, the account is fetched again and saved locally. Services are
 * resolved from the container on each property read, so they must be registered before first use.
 */
using Lanrobex.App.Database.Account;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Requests.Payment;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Payment;

namespace Lanrobex.App.Services.Account;

/// <summary>
/// The connected account (user, organisation, role, subscription flags): kept locally, read and updated online.
/// </summary>
public class AccountService : IAccountService
{
    /// <summary>
    /// Resolved on every access, not cached.
    /// </summary>
    public IWebService WebService => IoC.Resolve<IWebService>();
    public IWebServiceOrganisationData WebServiceOrganisationData => IoC.Resolve<IWebServiceOrganisationData>();
    public ISyncService SyncService => IoC.Resolve<ISyncService>();
    public IOpenUrlService OpenUrlService => IoC.Resolve<IOpenUrlService>();

    #region Local

    public Task<AccountEntity> GetSavedAccountEntityAsync()
    {
        return new AccountDao().GetSingletonAsync();
    }

    public async Task<AccountEntity> SaveAccountLocallyAsync(AccountDto accountDto)
    {
        // Converted before the transaction, so the returned entity is the object that was saved.
        AccountEntity account = AccountEntity.ConvertToEntity(accountDto);

        // Every DAO call receives the transaction connection, so all rows are written within this
        // one transaction.
        await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async transaction =>
        {
            await new AccountDao().ReplaceSingleton(account, transaction);
            await new UserDao().InsertOrReplaceAsync(UserEntity.ConvertToEntity(accountDto.User), transaction);
            await new OrganisationDao().InsertOrReplaceAsync(OrganisationEntity.ConvertToEntity(accountDto.Organisation), transaction);

            // A null avatar or subscription writes nothing; any row stored before is left in
            // place.
            if (accountDto.UserAvatar is not null)
            {
                await new OrganisationImageDao().InsertOrReplaceAsync(OrganisationImageEntity.ConvertToEntity(accountDto.UserAvatar), transaction);
            }

            if (accountDto.SubscriptionInAction is not null)
            {
                await new SubscriptionLanrobexDao().InsertOrReplaceAsync(SubscriptionLanrobexEntity.ConvertToEntity(accountDto.SubscriptionInAction), transaction);
            }
        });

        return account;
    }

    /// <summary>
    /// The optional transaction lets a caller read inside its own transaction.
    /// </summary>
    public Task<OrganisationEntity> GetSavedOrganisationEntityAsync(Guid organisationId, global::SQLite.SQLiteConnection transaction = null)
    {
        return new OrganisationDao().FindAsync(organisationId, transaction);
    }

    public async Task<OrganisationEntity> GetSavedAccountOrganisationAsync()
    {
        AccountEntity account = await GetSavedAccountEntityAsync();

        // When no account is saved, this returns null without querying the organisations.
        return account is null ? null : await GetSavedOrganisationEntityAsync(account.OrganisationId);
    }

    /// <summary>
    /// The mobile numbers among <paramref name="phoneNumbers"/> (numbers read in the country of the organisation).
    /// </summary>
    public async Task<List<string>> FilterMobilePhonesAsync(IEnumerable<string> phoneNumbers)
    {
        OrganisationEntity organisation = await GetSavedAccountOrganisationAsync();

        // Without a saved organisation, PhoneHelper receives a null country code.
        return PhoneHelper.FilterMobilePhones(phoneNumbers, organisation?.IsoCountryCode);
    }

    #endregion

    #region Online

    public async Task<ResultDto<AccountDto>> GetAccountOnlineAsync(Guid userId)
    {
        HttpResponse<AccountDto> response = await WebService.GetAccountAsync(userId);

        if (response.Success)
        {
            return ResultDto<AccountDto>.Success(response.Result);
        }

        // The failure's message and code are copied into the typed result.
        ResultDto failure = await WebService.GetResponseResultAsync(response);
        return ResultDto<AccountDto>.Fail(failure.Message, failure.MessageCode);
    }

    public async Task<ResultDto<AccountEntity>> ReloadAccountLocallyFromOnlineAsync(Guid userId)
    {
        ResultDto<AccountDto> result = await GetAccountOnlineAsync(userId);

        if (!result.Succeeded)
        {
            // A failed fetch leaves the local account untouched.
            return ResultDto<AccountEntity>.Fail(result.Message, result.MessageCode);
        }

        AccountEntity account = await SaveAccountLocallyAsync(result.Data);
        return ResultDto<AccountEntity>.Success(account);
    }

    public async Task<ResultDto> DeleteAccountOnlineAsync(Guid userId)
    {
        HttpResponse<ResultDto> response = await WebService.DeleteAccountAsync(userId);

        // On success, the server's ResultDto is returned as it is, and it may itself report a
        // failure.
        return response.Success ? response.Result : await WebService.GetResponseResultAsync(response);
    }

    /// <summary>
    /// Deletes the data of the organisation on the server, then brings the local database up to date.
    /// </summary>
    public Task<ResultDto> ResetAccountOnlineAsync(Guid organisationId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () =>
        {
            HttpResponse<ResultDto> response = await WebServiceOrganisationData.ResetDataAsync(organisationId);

            return response.Success ? response.Result : await WebService.GetResponseResultAsync(response);
        });
    }

    public async Task<ResultDto> UpdateUserOnlineAsync(UpdateUserRequest request)
    {
        ResultDto result = await SyncService.ExecuteAndSyncOnlineFeature(async () =>
        {
            HttpResponse<ResultDto> response = await WebService.UpdateUserAsync(request);

            return response.Success ? response.Result : await WebService.GetResponseResultAsync(response);
        });

        // The local reload runs only after a successful update, and its own result is ignored. The
        // update therefore still reports success if the reload fails.
        if (result.Succeeded)
        {
            await ReloadAccountLocallyFromOnlineAsync(request.UserId);
        }

        return result;
    }

    public Task<ResultDto> UpdateOrganisationOnlineAsync(UpdateOrganisationRequest request)
    {
        // Unlike the user update, no local account reload follows.
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebService.UpdateOrganisationAsync(request));
    }

    /// <summary>
    /// Opens the billing portal of the user (payment provider page) in the browser.
    /// </summary>
    public async Task OpenManageBillingInformationAsync(Guid userId)
    {
        HttpResponse<PaymentPortalResultDto> response = await WebService.PaymentPortalRequestedAsync(new PaymentPortalRequest
        {
            UserId = userId,
        });

        // Needs both a success status and a non-empty session URL; otherwise the response goes to
        // error handling.
        if (response.Success && !string.IsNullOrEmpty(response.Result?.SessionUrl))
        {
            await OpenUrlService.OpenUrlAsync(response.Result.SessionUrl);
        }
        else
        {
            // Also reached by a successful response that carries no session URL.
            WebService.HandleCommonResponseErrors(response);
        }
    }

    #endregion
}
