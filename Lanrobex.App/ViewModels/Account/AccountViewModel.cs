/*
 * Backs the account screen. It loads the saved account, its avatar and the active subscriptions,
 * refreshes them from the server when the device is online, and lets the user edit the user name
 * and avatar, open billing management or delete the account. InitializeAsync fills accountEntity
 * and subscriptionInActionEntity, which the subscription properties read and the update, billing
 * and delete methods need for accountEntity.UserId. Avatar edits are staged by SetNewAvatar and
 * sent only by UpdateAccountAsync, which clears them after a successful save. Each command routes
 * its exceptions to ExceptionService.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Views.Account;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Account;

public class AccountViewModel : ViewModelBase
{
    #region props
    public const int AvatarMaxCropedWidth = 200;
    public const int AvatarMaxCropedHeight = 200;
    /// <summary>
    /// Null until InitializeAsync assigns it; the billing, update and delete paths dereference it
    /// directly, while IsStripeCustomerCreated reads it with ?. and so gives false before loading.
    /// </summary>
    AccountEntity accountEntity;

    /// <summary>
    /// The current user's own active subscription, or null when there is none. The properties
    /// derived from it have no setters, so InitializeAsync raises their change notifications
    /// explicitly.
    /// </summary>
    SubscriptionLanrobexEntity subscriptionInActionEntity;

    public ImageSource avatarImageSource;
    public ImageSource AvatarImageSource
    {
        get => avatarImageSource;
        set
        {
            // AvatarText depends on whether an image exists, so it is re-raised whenever the image
            // changes.
            SetProperty(ref avatarImageSource, value);
            OnPropertyChanged(nameof(AvatarText));
        }
    }

    /// <summary>
    /// newAvatarBase64 holds the staged cropped image, and hasAvatarChanged records that the avatar
    /// was set or removed since the last successful save. Changed with a null base64 therefore
    /// means the avatar was removed.
    /// </summary>
    string newAvatarBase64 = null;
    bool hasAvatarChanged = false;

    bool isAvatarImagePlaceHolder;
    public bool IsAvatarImagePlaceHolder
    {
        get => isAvatarImagePlaceHolder;
        set => SetProperty(ref isAvatarImagePlaceHolder, value);
    }

    /// <summary>
    /// Acronym of the current user name, shown only while there is no image. It is re-raised from
    /// the avatar setter, the UserName setter and UserName_PropertyChanged.
    /// </summary>
    public string AvatarText { get => AvatarImageSource == null ? TextHelper.GetAvatarAcronym(UserName.Value) : null; }

    public ValidatableString userName;
    public ValidatableString UserName
    {
        get => userName;
        set
        {
            SetProperty(ref userName, value);
            OnPropertyChanged(nameof(AvatarText));
        }
    }


    /// <summary>
    /// With no subscription the ?. makes the date null, and "?" is passed to ToDateString for that
    /// case.
    /// </summary>
    public string SubscriptionStartDate => (subscriptionInActionEntity?.StartDate).ToDateString("?");

    /// <summary>
    /// Comparing with true makes a missing subscription fall to the auto-renewal text. For example,
    /// a null subscription gives null == true, which is false, so the auto-renewal label is shown.
    /// </summary>
    public string SubscriptionCancelAtPeriodEnd => subscriptionInActionEntity?.CancelAtPeriodEnd == true ? Resources_Strings.MyAccount_SubscriptionRenewalStopped : Resources_Strings.MyAccount_SubscriptionRenewalAuto;
    public string SubscriptionCurrentPeriodEnd => (subscriptionInActionEntity?.CurrentPeriodEnd).ToDateString("?");
    public string SubscriptionLevel => subscriptionInActionEntity == null ? "?" : subscriptionInActionEntity.LevelEnum.GetLabel();
    public bool IsSubscribed => subscriptionInActionEntity != null;

    bool someoneElseInOrganisationHasSubscriptionInAction;
    public bool SomeoneElseInOrganisationHasSubscriptionInAction
    {
        get => someoneElseInOrganisationHasSubscriptionInAction;
        set => SetProperty(ref someoneElseInOrganisationHasSubscriptionInAction, value);
    }
    public bool IsStripeCustomerCreated => accountEntity?.IsStripeCustomerCreated == true;


    #endregion


    #region commands

    /// <summary>
    /// Each command property builds a new AsyncRelayCommand on every read, and its try/catch hands
    /// failures to ExceptionService so they do not escape the command.
    /// </summary>
    public ICommand UpdateAccountCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await UpdateAccountAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ManageBillingInformationCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await ManageBillingInformationAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand GoToPricingCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationOnWebService.GoToPricingWithAutoLoginAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ShowDeleteAccountCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await ShowDeleteAccountAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand RefreshCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await ExecuteRefreshCommandAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });


    /// <summary>
    /// Only stages the removal locally. Nothing reaches the server until UpdateAccountCommand runs.
    /// </summary>
    public ICommand DeleteAvatarCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            SetNewAvatar(null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    #endregion
    #region initialization
    public AccountViewModel()
    {
        // Subscribing to the ValidatableString's own PropertyChanged keeps AvatarText current
        // while Value is edited. The UserName setter fires only when the whole object is replaced.
        userName = new();
        userName.PropertyChanged += UserName_PropertyChanged;

        AddValidations();
    }

    private void UserName_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(userName.Value))
        { OnPropertyChanged(nameof(AvatarText)); }
    }
    /// <summary>
    /// The factory builds a fresh UpdateUserRequest on every validation, so the data-annotation
    /// rules on its UserName member check the value current at that moment.
    /// </summary>
    private void AddValidations()
    {
        Func<ValidationContext> contextFactoryUserName = () => {
            ValidationContext context = new ValidationContext(new UpdateUserRequest() { UserName = userName.Value });
            context.MemberName = nameof(UpdateUserRequest.UserName);
            return context;
        };

        userName.Validations.Add(new DataAnnotationValidationRule<string>(contextFactoryUserName));
    }

    /// <summary>
    /// Task.Yield makes the remaining loading run as a continuation, so the caller regains control
    /// right after IsBusy is set.
    /// </summary>
    public async Task InitializeAsync()
    {

        IsBusy = true;
        try
        {
            await Task.Yield();

            // Get saved Account
            accountEntity = await AccountService.GetSavedAccountEntityAsync();
            // The local avatar is looked up first so the screen still has data when offline or
            // when the refresh fails.
            OrganisationImageEntity avatarImageEntity = await OrganisationDataService.FindOrganisationImageAsync(accountEntity.UserOrganisationImageIdAvatar);
            // Any failure of the online refresh is swallowed and the locally saved account and
            // avatar are kept. On success the account and avatar are replaced, then a sync runs.
            if (ConnectivityService.IsDeviceOnline()) // refresh from online database asap
            {
                try
                {
                    var refreshResult = await AccountService.ReloadAccountLocallyFromOnlineAsync(accountEntity.UserId);
                    if (refreshResult.Succeeded)
                    {
                        accountEntity = refreshResult.Data;
                        avatarImageEntity = await OrganisationDataService.FindOrganisationImageAsync(accountEntity.UserOrganisationImageIdAvatar);
                        await SyncService.SyncWithServerAsync();
                    }
                }
                catch { }
            }

            // See subscription
            List<SubscriptionLanrobexEntity> subscriptionsInAction = await SubscriptionLanrobexService.GetSubscriptionsInActionAsync();
            // Picks the current user's subscription from the organisation's list. For example,
            // with entries for users B and A where A is current, A's entry is kept and
            // SomeoneElseInOrganisationHasSubscriptionInAction becomes true because of B.
            this.subscriptionInActionEntity = subscriptionsInAction.FirstOrDefault(subscription => subscription != null && subscription.UserId == accountEntity.UserId);
            this.SomeoneElseInOrganisationHasSubscriptionInAction = subscriptionsInAction.Any(subscription => subscription.UserId != accountEntity.UserId);


            // With no image entity, null is passed in. IsAvatarImagePlaceHolder is then true
            // exactly when no image source results.
            var imageSource = ImageHelper.Base64ToImageSource(avatarImageEntity?.ImageBase64);
            this.UserName.Value = accountEntity.UserUserName;
            this.AvatarImageSource = imageSource;
            this.IsAvatarImagePlaceHolder = imageSource == null;

            // These properties are computed from the private fields set above and notify no one
            // themselves.
            OnPropertyChanged(nameof(SubscriptionStartDate));
            OnPropertyChanged(nameof(SubscriptionCancelAtPeriodEnd));
            OnPropertyChanged(nameof(SubscriptionCurrentPeriodEnd));
            OnPropertyChanged(nameof(SubscriptionLevel));
            OnPropertyChanged(nameof(IsSubscribed));
            OnPropertyChanged(nameof(IsStripeCustomerCreated));
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            // Set even when loading failed, after the exception has been handled.
            IsInitialized = true;
        }
    }


    #endregion

    #region billing
    async Task ManageBillingInformationAsync()
    {
       await AccountService.OpenManageBillingInformationAsync(accountEntity.UserId);
    }
    #endregion
    #region update profile

    /// <summary>
    /// Validation runs before IsBusy is set, so an invalid name only shows a snackbar. Exceptions
    /// are not caught here and reach the command's handler, while finally still clears IsBusy.
    /// </summary>
    async Task UpdateAccountAsync()
    {
        if (!ValidateForm())
        {
            DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
            return;
        }
        IsBusy = true;
        try
        {
            var updateUserRequest = new UpdateUserRequest
            {
                UserId = accountEntity.UserId,
                AvatarBase64 = await GetNewAvatarBase64(),
                HasAvatarBase64Changed = hasAvatarChanged,
                UserName = this.UserName.Value,
                OrganisationId = accountEntity.OrganisationId
            };

            var result = await AccountService.UpdateUserOnlineAsync(updateUserRequest);
            if (result.Succeeded)
            {
                // Cleared only on success, so a later save does not resend the same image. After a
                // failure the staged avatar stays and a retry sends it again.
                newAvatarBase64 = null;
                hasAvatarChanged = false;
                DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
            }
            else
            {
                DialogService.ShowSnackBar(result.Message);
            }
        }
        finally { IsBusy = false; }
    }

    /// <summary>
    /// Returns the staged base64 only when the avatar changed, an image is shown and the staged
    /// value exists. For example, after DeleteAvatarCommand, hasAvatarChanged is true and
    /// newAvatarBase64 is null, so this returns null.
    /// </summary>
    private async Task<string> GetNewAvatarBase64()
    {
        await Task.CompletedTask;
        if (hasAvatarChanged && AvatarImageSource != null && newAvatarBase64 != null)
        {
            return newAvatarBase64;
        }
        return null;
    }

    private bool ValidateForm()
    {
        return userName.Validate();
    }


    #endregion
    #region Delete account

    /// <summary>
    /// The subscription state is fetched fresh from the server rather than taken from the locally
    /// loaded field. The early returns still pass through finally, and the popup opens only after
    /// IsBusy is cleared.
    /// </summary>
    private async Task ShowDeleteAccountAsync()
    {

        IsBusy = true;
        bool allowDelete;
        try
        {
            if (!await AssertOnlineAsync()) { return; }

            var accountResult = await AccountService.GetAccountOnlineAsync(accountEntity.UserId);
            if (!accountResult.Succeeded)
            {
                await DialogService.ShowPopupErrorAsync(Resources_Strings.Generic_ErrorMessage, Resources_Strings.Generic_ErrorTitle, Domain.Enum.OnExceptionActionEnum.Nothing);
                return;
            }
            var account = accountResult.Data;
            // Deletion is allowed with no subscription or with one already set to cancel at period
            // end. For example, an active subscription with CancelAtPeriodEnd false leads to the
            // forbidden alert.
            allowDelete = account.SubscriptionInAction == null || account.SubscriptionInAction.CancelAtPeriodEnd;
        }
        finally
        {
            IsBusy = false;
        }
        if (allowDelete)
        {
            await IoC.Resolve<IAnalyticsService>().TrackPageOpenedAsync("PopupDeleteAccount");
            _PopUpDeleteAccount popup = new _PopUpDeleteAccount();
            await NavigationService.PushPopupAsync(popup, true);
            // Completes when the popup closes, and only the Confirmed result goes on to deletion.
            var deleteAccountResult = await popup.PopupClosedTask;

            if (deleteAccountResult == PopUpDeleteAccountViewModel.DeleteAccountResultEnum.Confirmed)
            {
                await DeleteAccountConfirmed();
            }
        }
        else
        { 
            await DialogService.ShowAlertAsync(Resources_Strings.DeleteAccountForbidden_MessageHaveSubscription,
                            Resources_Strings.DeleteAccountForbidden_Title, Resources_Strings.Generic_OK);
        }
    }
    /// <summary>
    /// On success the user sees a confirmation, is logged out and is sent to the login screen. On
    /// failure an error popup leaves the user on this page.
    /// </summary>
    public async Task DeleteAccountConfirmed()
    {
        IsBusy = true;
        try
        {
            var result = await AccountService.DeleteAccountOnlineAsync(accountEntity.UserId);
            if (result.Succeeded)
            {
                await DialogService.ShowModalOkAsync(Resources_Strings.DeleteAccount_Completed,
                            Resources_Strings.DeleteAccount_CompletedMessage, null, null, null, Domain.Enum.ButtonStyleEnum.Success, true);
                await AuthentificationService.LogoutAsync();
                await NavigationService.GoToLoginWithoutFingerprintAsync();
            }
            else
            {
                await DialogService.ShowPopupErrorAsync(Resources_Strings.Generic_Error,Resources_Strings.DeleteAccountForbidden_DeletionFalied, Domain.Enum.OnExceptionActionEnum.Nothing);
            }
        }
        finally { IsBusy = false; }
    }
    #endregion

    private async Task ExecuteRefreshCommandAsync()
    {
        // Reruns the whole initialization, including the online reload and the sync.
        await InitializeAsync();
    }

    /// <summary>
    /// A null crop result means the avatar is removed. Both cases mark the avatar as changed so
    /// UpdateAccountAsync sends the change.
    /// </summary>
    public void SetNewAvatar(ImageCropperResult cropResult)
    {
        hasAvatarChanged = true;
        newAvatarBase64 = cropResult?.ImageBase64;
        ImageSource source = null;
        if (newAvatarBase64 != null)
        {
            source = ImageHelper.Base64ToImageSource(newAvatarBase64);
        }
        AvatarImageSource = source;
        IsAvatarImagePlaceHolder = newAvatarBase64 == null;
    }
}
