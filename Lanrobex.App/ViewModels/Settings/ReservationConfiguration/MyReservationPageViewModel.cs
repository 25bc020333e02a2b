/*
 * Shows the client connection URL for the reservation portal and lets the user open it, share it
 * or copy it. It can also navigate to the integration page. Each URL action first sets a tutorial
 * preference flag, then performs the action. InitializeAsync takes only the first URL returned by
 * ConfigurationService.
 */
using System.Windows.Input;
using Lanrobex.App.Services.Preference;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.ReservationConfiguration;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public class MyReservationPageViewModel : ViewModelBase
{
    #region public properties

    /// <summary>
    /// Null until InitializeAsync assigns it.
    /// </summary>
    private string urlClientConnection;

    public string UrlClientConnection
    {
        get => urlClientConnection;
        set => SetProperty(ref urlClientConnection, value);
    }

    public ICommand GoToUrlClientConnectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // The flag is set before opening, so it stays set even if OpenUrlAsync throws.
            TutorialPreferences.IsWebPortalCompleted = true;
            await OpenUrlService.OpenUrlAsync(UrlClientConnection);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ShareUrlClientConnectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Share and copy both set the same flag.
            TutorialPreferences.IsLinkWebPortalCompleted = true;
            await OpenUrlService.ShareTextAsync(UrlClientConnection);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CopyUrlClientConnectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            TutorialPreferences.IsLinkWebPortalCompleted = true;
            await OpenUrlService.CopyAsync(UrlClientConnection);
            // The snackbar appears only if the copy did not throw.
            DialogService.ShowSnackBar(Resources_Strings.Generic_Copied);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand GoToIntegrationPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // A new page instance is created for every navigation.
            var page = new IntegrationConfigurationPage();

            await NavigationService.PushAsync(page, true);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
    #endregion public properties

    #region public methods
    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            // The returned configuration is not used. Only the awaited call and any exception it
            // raises affect this method.
            await OrganisationDataService.GetReservationConfigurationAsync();
            (string clientConnectionUrl, _) = await ConfigurationService.GetUrlsAsync();
            // Only the first tuple element is kept; the second is discarded.
            UrlClientConnection = clientConnectionUrl;
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
    #endregion public methods
}
