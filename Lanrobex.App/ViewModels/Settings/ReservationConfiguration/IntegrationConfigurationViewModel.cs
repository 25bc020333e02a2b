/*
 * Displays two HTML snippets and three illustrative images that help place the reservation
 * features on an external web page. InitializeAsync loads the snippets and images from
 * ConfigurationService. Each snippet has a copy command, which confirms with a snackbar, and a
 * share command. Nothing is saved. CloseCommand pops this page from navigation. Unlike the other
 * commands, InitializeAsync has no catch, so a failure reaches its caller after IsBusy is reset
 * and IsInitialized is set.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanrobex.App.Services.Preference;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public class IntegrationConfigurationViewModel : ViewModelBase
{
    #region private properties
    /// <summary>
    /// Used as plain holders for the snippets. No validation rules are ever added to them.
    /// </summary>
    private ValidatableString htmlClientConnection = new(true);
    private ValidatableString htmlReservationPage = new(true);
    /// <summary>
    /// Filled by InitializeAsync and left null until then.
    /// </summary>
    private ImageSource generalDescriptionImageSource;
    private ImageSource integrationLoginImageSource;
    private ImageSource integrationReservationImageSource;
    #endregion private properties

    #region public properties
    public ValidatableString HtmlClientConnection
    {
        get => htmlClientConnection;
        set => SetProperty(ref htmlClientConnection, value);
    }

    public ValidatableString HtmlReservationPage
    {
        get => htmlReservationPage;
        set => SetProperty(ref htmlReservationPage, value);
    }

    /// <summary>
    /// Each description inserts the application name into a localized format string and is rebuilt
    /// on every read.
    /// </summary>
    public string GeneralDescription => string.Format(Resources_Strings.PopupIntegrationConfiguration_ImageDescriptionFormat, Resources_Strings.ApplicationName);
    public string IntegrationLoginPageDescription => string.Format(Resources_Strings.PopupIntegrationConfiguration_SubTitleFormat, Resources_Strings.ApplicationName);
    public string IntegrationReservationPageDescription => string.Format(Resources_Strings.PopupIntegrationConfiguration_Reservations_Description, Resources_Strings.ApplicationName);

    public ImageSource GeneralDescriptionImageSource
    {
        get => generalDescriptionImageSource;
        set => SetProperty(ref generalDescriptionImageSource, value);
    }

    public ImageSource IntegrationLoginImageSource
    {
        get => integrationLoginImageSource;
        set => SetProperty(ref integrationLoginImageSource, value);
    }

    public ImageSource IntegrationReservationImageSource
    {
        get => integrationReservationImageSource;
        set => SetProperty(ref integrationReservationImageSource, value);
    }

    /// <summary>
    /// The snackbar appears only when CopyAsync returns without throwing.
    /// </summary>
    public ICommand CopyHtmlClientConnectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.CopyAsync(HtmlClientConnection.Value!);
            DialogService.ShowSnackBar(Resources_Strings.Generic_Copied);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Sharing gives no confirmation of its own.
    /// </summary>
    public ICommand ShareHtmlClientConnectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.ShareTextAsync(HtmlClientConnection.Value!);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CopyHtmlReservationPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.CopyAsync(HtmlReservationPage.Value!);
            DialogService.ShowSnackBar(Resources_Strings.Generic_Copied);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ShareHtmlReservationPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await OpenUrlService.ShareTextAsync(HtmlReservationPage.Value!);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Leaves the page through the navigation stack. The page has no unsaved state to check first.
    /// </summary>
    public ICommand CloseCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationService.PopAsync();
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
            (string clientConnectionHtml, string reservationPageHtml) = await ConfigurationService.GetHtmlsAsync();

            // The tuple from GetHtmlsAsync is in the order client connection, then reservation
            // page.
            HtmlClientConnection.Value = clientConnectionHtml;
            HtmlReservationPage.Value = reservationPageHtml;
            // The braces are literal text because the string is not interpolated. Any replacement
            // of cultureName happens inside GetLanrobexUrlImageSource.
            IntegrationLoginImageSource = await ConfigurationService.GetLanrobexUrlImageSource("forapp_integration_login_page_{cultureName}.png");
            IntegrationReservationImageSource = await ConfigurationService.GetLanrobexUrlImageSource("forapp_integration_reservation_page_{cultureName}.png");
            GeneralDescriptionImageSource = await ConfigurationService.GetLanrobexUrlImageSource("forapp_integration_exemple_{cultureName}.png");
        }
        finally
        {
            // Runs on failure too, so the page still counts as initialized after an exception
            // propagates.
            IsBusy = false;
            IsInitialized = true;
        }
    }
    #endregion public methods
}
