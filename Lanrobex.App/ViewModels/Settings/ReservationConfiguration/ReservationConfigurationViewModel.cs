/*
 * Hub of the reservation settings. It holds the reservation-enabled switch and navigation commands
 * that each push a new instance of one of the detail pages. InitializeAsync reads the switch from
 * the organisation's reservation configuration. The tap command saves it at once and, if the save
 * fails, reloads the stored value so the switch shows what is stored. SaveAsync requires
 * connectivity and fetches the configuration again. It changes only IsReservationEnabled and
 * uploads, setting Result to Changed on success.
 */
using System.Windows.Input;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Preference;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.ReservationConfiguration;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public class ReservationConfigurationViewModel : ViewModelBase
{
    #region private properties
    /// <summary>
    /// Defaults to false until InitializeAsync reads the stored value.
    /// </summary>
    private bool isReservationEnabled;
    #endregion private properties

    #region public properties
    /// <summary>
    /// Changed only by a successful SaveAsync, from either the tap or the save command.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;
    /// <summary>
    /// Inserts the application name into a localized format string and is rebuilt on each read.
    /// </summary>
    public string ReservationConfiguration_Integration_Description => string.Format(Resources_Strings.ReservationConfiguration_Integration_DescriptionFormat, Resources_Strings.ApplicationName);

    public bool IsReservationEnabled
    {
        get => isReservationEnabled;
        set => SetProperty(ref isReservationEnabled, value);
    }

    /// <summary>
    /// Each navigation command creates a fresh page, so the target page starts from its own initial
    /// state every time.
    /// </summary>
    public ICommand GoToMyReservationPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var page = new MyReservationPage();

            await NavigationService.PushAsync(page, true);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand GoToCustomizeReservationPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var page = new CustomizeReservationPage();

            await NavigationService.PushAsync(page, true);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand GoToDefaultReservationDelayPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var page = new DefaultReservationDelayPage();

            await NavigationService.PushAsync(page, true);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand GoToDefaultReservationQuotaPageCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var page = new DefaultReservationQuotaPage();

            await NavigationService.PushAsync(page, true);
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
            var page = new IntegrationConfigurationPage();

            await NavigationService.PushAsync(page, true);
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Saves the current IsReservationEnabled value. When SaveAsync returns false, because the
    /// device is offline or the upload was rejected, the switch is reset to the stored value. An
    /// exception from SaveAsync skips that reset and goes to the handler.
    /// </summary>
    public ICommand IsReservationEnabledTappedCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            if (!(await SaveAsync()))
            {
                // If this fetch itself throws, the switch keeps the value that failed to save.
                var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();
                IsReservationEnabled = reservationConfig.IsReservationEnabled;
            }
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });

    /// <summary>
    /// Same save as the tap command, but a false result does not restore the switch.
    /// </summary>
    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            await SaveAsync();
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });
    #endregion public properties

    #region public methods
    public async Task InitializeAsync()
    {
        IsBusy = true;

        try
        {
            var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();
            IsReservationEnabled = reservationConfig.IsReservationEnabled;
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

    #region private methods
    /// <summary>
    /// Returns false when offline or when the upload is rejected. The tap command relies on this
    /// result to decide whether to restore the switch.
    /// </summary>
    private async Task<bool> SaveAsync()
    {
        if (!await ConnectivityService.AssertOnlineWithDialog())
        {
            return false;
        }

        // Fetched again at save time so that only IsReservationEnabled differs from what the
        // service returned.
        var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();
        reservationConfig.IsReservationEnabled = IsReservationEnabled;
        var result = await OrganisationDataService.UpdateReservationConfigurationOnlineAsync(reservationConfig);

        if (result.Succeeded)
        {
            DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
        }
        else
        {
            // Shows the server's message on failure and returns false without touching Result.
            await DialogService.ShowModalOkAsync(
                Resources_Strings.Generic_SaveFailed,
                result.Message,
                null, null,
                ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                ButtonStyleEnum.Normal);
            return false;
        }

        // Reached only after a successful upload.
        Result = ChangedEnum.Changed;

        return true;
    }
    #endregion private methods
}
