/*
 * Fills the flyout header with the saved account's user name, organisation name, avatar and
 * highest active subscription. The constructor subscribes to login-completed and sync-state
 * messages, so each one reruns InitializeAsync, which reads everything afresh. PressedCommand
 * closes the flyout and opens the account page.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// View model of the flyout header: the connected user, the organisation and the subscription.
    /// </summary>
    public class FlyoutHeaderViewModel : ViewModelBase
    {
        private string userName;
        private string organisationName;
        private ImageSource avatarImageSource;
        private string subscriptionLevelText;
        private bool hasProSubscription;

        public FlyoutHeaderViewModel()
        {
            // Registered without a token. The async lambdas are void-returning handlers that
            // nothing awaits, which is why InitializeAsync catches its own exceptions.
            WeakReferenceMessenger.Default.Register<OnLoginCompleted>(this, async (sender, message) => await InitializeAsync());
            WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(this, async (sender, message) => await InitializeAsync());
        }

        public string UserName
        {
            get => userName;
            set
            {
                SetProperty(ref userName, value);
                // AvatarText depends on both the name and the image, so both setters raise it.
                OnPropertyChanged(nameof(AvatarText));
            }
        }

        public string OrganisationName
        {
            get => organisationName;
            set => SetProperty(ref organisationName, value);
        }

        public ImageSource AvatarImageSource
        {
            get => avatarImageSource;
            set
            {
                SetProperty(ref avatarImageSource, value);
                OnPropertyChanged(nameof(AvatarText));
            }
        }

        /// <summary>
        /// Initials appear only when there is no avatar image; with an image the text is null.
        /// </summary>
        public string AvatarText => AvatarImageSource == null ? TextHelper.GetAvatarAcronym(UserName) : null;

        public string SubscriptionLevelText
        {
            get => subscriptionLevelText;
            set => SetProperty(ref subscriptionLevelText, value);
        }

        public bool HasProSubscription
        {
            get => hasProSubscription;
            set => SetProperty(ref hasProSubscription, value);
        }

        public ICommand PressedCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                AppShellViewModel.Current.IsFlyoutOpen = false;
                await NavigationService.GoToAsync("//AccountPage");
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public async Task InitializeAsync()
        {
            try
            {
                var account = await AccountService.GetSavedAccountEntityAsync();
                // Without a saved account the method returns early, and the values already shown
                // stay as they were.
                if (account == null)
                    return;

                var organisation = await AccountService.GetSavedAccountOrganisationAsync();
                var avatarImage = await OrganisationDataService.FindOrganisationImageAsync(account.UserOrganisationImageIdAvatar);
                // All lookups finish before any property is set, so a failing lookup leaves the
                // header unchanged.
                var subscription = await SubscriptionLanrobexService.GetHighestSubscriptionInActionAsync();

                UserName = account.UserUserName;
                OrganisationName = organisation?.Name;
                AvatarImageSource = ImageHelper.Base64ToImageSource(avatarImage?.ImageBase64);
                // Any subscription in action counts as pro; none gives false and a null level
                // text.
                HasProSubscription = subscription != null;
                SubscriptionLevelText = subscription?.LevelEnum.GetLabel();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        }
    }
}
