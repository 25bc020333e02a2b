/*
 * Abstract base shared by the view models: busy and initialized flags that notify bindings, a
 * messenger token created per instance, thirty service properties, and helpers for online checks
 * and back-button behaviour. Each service property calls IoC.Resolve on every read and stores
 * nothing, so whether two reads return the same object depends on how the container registered the
 * service. Derived classes use the token to address messages to their own views and the online
 * helpers to stop an action with a dialog when the device is offline.
 */
using System.Windows.Input;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Closure;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.Services.Export;
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.NavigationWeb;
using Lanrobex.App.Services.Note;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.Services.SQLite;
using Lanrobex.App.Services.Startup;
using Lanrobex.App.Services.Subscription;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.User;
using Lanrobex.App.Services.UserSetting;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Interfaces.Services;

namespace Lanrobex.App.ViewModels.Base;

/// <summary>
/// Base of every view model: busy/initialized state, the messenger token of the view model and the app services.
/// </summary>
public abstract class ViewModelBase : ExtendedBindableObject
{
    /// <summary>
    /// Backing fields of IsBusy and IsInitialized; both start false.
    /// </summary>
    private bool isBusy;
    private bool isInitialized;

    /// <summary>
    /// Set around long operations, as Step4OptionsViewModel does while initializing, and raised
    /// through SetProperty so bindings update.
    /// </summary>
    public bool IsBusy
    {
        get => isBusy;
        set => SetProperty(ref isBusy, value);
    }

    /// <summary>
    /// Set once loading has ended; Step4OptionsViewModel sets it in a finally block, so it also
    /// turns true after a failed load.
    /// </summary>
    public bool IsInitialized
    {
        get => isInitialized;
        set => SetProperty(ref isInitialized, value);
    }

    /// <summary>
    /// Token of the messages exchanged between this view model and its views.
    /// </summary>
    public MessageToken MessageToken { get; } = new MessageToken();

    #region Services
    /// <summary>
    /// Resolved anew on each access; reading a service property several times in one method
    /// resolves it several times.
    /// </summary>
    public IExceptionService ExceptionService => IoC.Resolve<IExceptionService>();
    public IDialogService DialogService => IoC.Resolve<IDialogService>();
    public INavigationService NavigationService => IoC.Resolve<INavigationService>();
    public IOrganisationDataService OrganisationDataService => IoC.Resolve<IOrganisationDataService>();
    public IConfigurationService ConfigurationService => IoC.Resolve<IConfigurationService>();
    public IAccountService AccountService => IoC.Resolve<IAccountService>();
    public IDogService DogService => IoC.Resolve<IDogService>();
    public IOpenUrlService OpenUrlService => IoC.Resolve<IOpenUrlService>();
    public IConnectivityService ConnectivityService => IoC.Resolve<IConnectivityService>();
    public IReservationService ReservationService => IoC.Resolve<IReservationService>();
    public IClientService ClientService => IoC.Resolve<IClientService>();
    public IAuthentificationService AuthentificationService => IoC.Resolve<IAuthentificationService>();
    public IMembershipService MembershipService => IoC.Resolve<IMembershipService>();
    public IReferenceDataService ReferenceDataService => IoC.Resolve<IReferenceDataService>();
    public ISyncService SyncService => IoC.Resolve<ISyncService>();
    public INoteService NoteService => IoC.Resolve<INoteService>();
    public IPremiumService PremiumService => IoC.Resolve<IPremiumService>();
    public IImportService ImportService => IoC.Resolve<IImportService>();
    public IExportService ExportService => IoC.Resolve<IExportService>();
    /// <summary>
    /// Unlike the others, this interface comes from the application layer's namespace rather than
    /// the app's Services namespaces.
    /// </summary>
    public IDateTimeService DateTimeService => IoC.Resolve<IDateTimeService>();
    public IUserSettingsService UserSettingsService => IoC.Resolve<IUserSettingsService>();
    public IStartupService StartupService => IoC.Resolve<IStartupService>();
    public IUserService UserService => IoC.Resolve<IUserService>();
    public IClosureService ClosureService => IoC.Resolve<IClosureService>();
    public IWebService WebService => IoC.Resolve<IWebService>();
    public INavigationOnWebService NavigationOnWebService => IoC.Resolve<INavigationOnWebService>();
    public ISubscriptionLanrobexService SubscriptionLanrobexService => IoC.Resolve<ISubscriptionLanrobexService>();
    public ISQLiteService SQLiteService => IoC.Resolve<ISQLiteService>();
    public ILoggerService LoggerService => IoC.Resolve<ILoggerService>();
    public IDashboardService DashboardService => IoC.Resolve<IDashboardService>();
    #endregion

    /// <summary>
    /// Returns true when the device is online, otherwise shows the offline dialog and returns false.
    /// </summary>
    public Task<bool> AssertOnlineAsync()
    {
        // Delegates both the check and the dialog to ConnectivityService; the overload below shows
        // text chosen by the caller instead.
        return ConnectivityService.AssertOnlineWithDialog();
    }

    /// <summary>
    /// Returns true when the device is online, otherwise shows a dialog with the given title and message and returns false.
    /// </summary>
    public async Task<bool> AssertOnlineAsync(string title, string message)
    {
        // When online no dialog is shown and true returns immediately.
        if (ConnectivityService.IsDeviceOnline())
            return true;

        // The dialog is awaited, so false is returned only after the user has closed it.
        await DialogService.ShowModalOkAsync(title, message);
        return false;
    }

    public BackButtonBehavior CreateBackButtonBehavior(ICommand command)
    {
        // Wraps the command in a Shell BackButtonBehavior so a page can run it when its back
        // button is pressed.
        return new BackButtonBehavior { Command = command };
    }
}
