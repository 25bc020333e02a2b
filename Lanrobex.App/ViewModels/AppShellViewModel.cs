/*
 * Holds the shell's flyout state and its menu commands, shared through one static instance that
 * Current creates on first read unless a constructor call has already filled it. Changing
 * FlyoutBehavior broadcasts OnFlyoutBehaviorChanged through the WeakReferenceMessenger, and the
 * appearing handler picks that behaviour from the device idiom. Every menu command first closes
 * the flyout, then navigates, opens a web page, shows the tutorial popup or logs out, and passes
 * any exception to ExceptionService instead of letting it escape the command.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Settings;
using Lanrobex.App.Views.Dashboard;
using Lanrobex.App.Views.Settings;
using Lanrobex.App.Views.Tutorial;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// View model of the AppShell: the flyout state and the commands of its menu items.
    /// </summary>
    public class AppShellViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field of Current, filled by the first instance constructed, whether through
        /// Current or directly.
        /// </summary>
        private static AppShellViewModel current;

        public static AppShellViewModel Current => current ??= new AppShellViewModel();

        private bool isFlyoutOpen;
        private FlyoutBehavior flyoutBehavior = FlyoutBehavior.Flyout;

        public AppShellViewModel()
        {
            // Only the first instance becomes current; later instances built with new stay
            // separate and cannot be reached through Current.
            current ??= this;
        }

        public bool IsFlyoutOpen
        {
            get => isFlyoutOpen;
            set => SetProperty(ref isFlyoutOpen, value);
        }

        public FlyoutBehavior FlyoutBehavior
        {
            get => flyoutBehavior;
            set
            {
                // The message goes out only when SetProperty reports a change, so assigning the
                // same behaviour again sends nothing.
                if (SetProperty(ref flyoutBehavior, value))
                {
                    WeakReferenceMessenger.Default.Send(new OnFlyoutBehaviorChanged());
                }
            }
        }

        public Task OnAppearingAsync()
        {
            // The flyout is a side menu on phones and stays open beside the pages on larger screens.
            FlyoutBehavior = DeviceInfo.Idiom == DeviceIdiom.Phone ? FlyoutBehavior.Flyout : FlyoutBehavior.Locked;
            return Task.CompletedTask;
        }

        public Task OnDisappearingAsync()
        {
            // Resets the flyout to closed when the shell disappears.
            IsFlyoutOpen = false;
            return Task.CompletedTask;
        }

        public ICommand DashboardCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The flyout is closed before the await, as in every command here, so it is
                // already closed even if the navigation throws.
                IsFlyoutOpen = false;
                await NavigationService.PushAsync(new DashboardPage());
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand SettingsCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsFlyoutOpen = false;
                // Each run builds a new SettingsPage with a fresh SettingsViewModel.
                await NavigationService.PushAsync(new SettingsPage(new SettingsViewModel()));
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand ContactCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsFlyoutOpen = false;
                await NavigationOnWebService.GoToContactPageAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand OnVideosCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsFlyoutOpen = false;
                await NavigationOnWebService.GoToVideosPageAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand TutorialCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsFlyoutOpen = false;
                // False here, while AppViewModel passes true for the tutorial shown on first
                // login.
                var popup = new PopupTutorialPage(false);
                await NavigationService.PushPopupAsync(popup);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand LogoutCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsFlyoutOpen = false;
                // Any result other than OK returns without logging out.
                if (await DialogService.ShowModalOkCancelAsync(Resources_Strings.MenuMobile_Logout, Resources_Strings.Logout_Message) != OKCancelEnum.OK)
                {
                    return;
                }

                await AuthentificationService.LogoutAsync();
                // Logout is awaited before the login page is shown.
                await NavigationService.GoToLoginWithoutFingerprintAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }
}
