/*
 * Loads the organisation's reservation configuration and exposes its ShowLevelsToClients flag for
 * editing, then writes it back through SaveAsync. SaveAsync can be started by two commands: the
 * tap on the option and the explicit save. It stops when the device is offline and fetches the
 * configuration again. It then overwrites only this flag, uploads the result, and reports success
 * with a snackbar or failure with a modal dialog. Each operation raises IsBusy for its duration
 * and sends any exception to ExceptionService.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.App.Helpers;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public class CustomizeReservationPageViewModel : ViewModelBase
{
    #region public properties
    /// <summary>
    /// Only SaveAsync changes this, and only after an upload succeeds, so it shows whether any save
    /// went through while this view model was alive.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    private bool showLevelsToClients = true;
    public bool ShowLevelsToClients
    {
        get => showLevelsToClients;
        set => SetProperty(ref showLevelsToClients, value);
    }

    /// <summary>
    /// Saves right away with the current ShowLevelsToClients value, using the same body as
    /// SaveCommand. The getter builds a new command object on every read.
    /// </summary>
    public ICommand ShowLevelTappedCommand => new AsyncRelayCommand(async () =>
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
            // The flag has an initial value of true, so it stays true if the fetch throws before
            // this assignment.
            ShowLevelsToClients = reservationConfig.ShowLevelsToClients;
        }
        catch (System.Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            // Set in finally, so the view is marked initialized even when loading failed.
            IsInitialized = true;
        }
    }
    #endregion public methods

    #region private methods
    /// <summary>
    /// Returns false when offline or when the upload is rejected, and true after a successful
    /// upload. Both commands ignore the returned value.
    /// </summary>
    private async Task<bool> SaveAsync()
    {
        if (!await ConnectivityService.AssertOnlineWithDialog())
        {
            return false;
        }

        // Fetches the configuration again instead of keeping the copy from InitializeAsync. Only
        // ShowLevelsToClients is overwritten, so the other fields are sent back as the service
        // returned them.
        var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();

        // Update properties
        reservationConfig.ShowLevelsToClients = ShowLevelsToClients;

        var result = await OrganisationDataService.UpdateReservationConfigurationOnlineAsync(reservationConfig);

        if (result.Succeeded)
        {
            DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
        }
        else
        {
            // Shows the server's message in the failure dialog. Result keeps its previous value.
            await DialogService.ShowModalOkAsync(
                Resources_Strings.Generic_SaveFailed,
                result.Message,
                null, null,
                ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                ButtonStyleEnum.Normal);
            return false;
        }

        Result = ChangedEnum.Changed;

        return true;
    }
    #endregion private methods
}
