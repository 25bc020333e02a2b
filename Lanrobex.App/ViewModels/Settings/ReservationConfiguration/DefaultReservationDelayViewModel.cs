/*
 * Edits three default hour counts of the reservation configuration as text fields that must hold
 * integers. The constructor attaches an IsIntegerRule to each field. InitializeAsync fills the
 * fields from the stored integers. SaveCommand runs SaveAsync, which checks the fields first, then
 * connectivity. It then fetches the configuration again, writes the parsed values into it and
 * uploads it. Result turns to Changed only after a successful upload.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Services;
using Lanrobex.App.Helpers;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public class DefaultReservationDelayViewModel : ViewModelBase
{
    #region private properties
    /// <summary>
    /// Each count is kept as text so the entry can hold input that is not a number until validation
    /// rejects it.
    /// </summary>
    private ValidatableString defaultHourCountBeforeOpeningReservations = new(true);
    private ValidatableString defaultHourCountBeforeClosingReservations = new(true);
    private ValidatableString defaultHourCountBeforePreventingCancelations = new(true);
    #endregion private properties

    #region public properties
    public ValidatableString DefaultHourCountBeforeOpeningReservations
    {
        get => defaultHourCountBeforeOpeningReservations;
        set => SetProperty(ref defaultHourCountBeforeOpeningReservations, value);
    }

    public ValidatableString DefaultHourCountBeforeClosingReservations
    {
        get => defaultHourCountBeforeClosingReservations;
        set => SetProperty(ref defaultHourCountBeforeClosingReservations, value);
    }

    public ValidatableString DefaultHourCountBeforePreventingCancelations
    {
        get => defaultHourCountBeforePreventingCancelations;
        set => SetProperty(ref defaultHourCountBeforePreventingCancelations, value);
    }
    #endregion public properties

    #region public methods
    public async Task InitializeAsync()
    {
        IsBusy = true;

        try
        {
            var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();

            // The stored integers become text with ToString, so a stored 24 shows as "24".
            DefaultHourCountBeforeOpeningReservations.Value = reservationConfig.DefaultHourCountBeforeOpeningReservations.ToString();
            DefaultHourCountBeforeClosingReservations.Value = reservationConfig.DefaultHourCountBeforeClosingReservations.ToString();
            DefaultHourCountBeforePreventingCancelations.Value = reservationConfig.DefaultHourCountBeforePreventingCancelations.ToString();
        }
        catch (System.Exception ex)
        {
            // If the fetch fails, the fields keep whatever text they held before.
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
    private async Task<bool> SaveAsync()
    {
        // Validation runs before the connectivity check, so invalid input only brings up a
        // snackbar and never the offline dialog.
        if (!ValidateAll(out string? errorMessage))
        {
            DialogService.ShowSnackBar(errorMessage);
            return false;
        }

        if (!await ConnectivityService.AssertOnlineWithDialog())
        {
            return false;
        }

        // Fetched again at save time so that fields this page doesn't edit are sent back
        // unchanged.
        var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();

        // Values go through the AsInt properties, which turn any text that int.TryParse rejects
        // into 0.
        reservationConfig.DefaultHourCountBeforeOpeningReservations = DefaultHourCountBeforeOpeningReservationsAsInt;
        reservationConfig.DefaultHourCountBeforeClosingReservations = DefaultHourCountBeforeClosingReservationsInt;
        reservationConfig.DefaultHourCountBeforePreventingCancelations = DefaultHourCountBeforePreventingCancelationsAsInt;

        var result = await OrganisationDataService.UpdateReservationConfigurationOnlineAsync(reservationConfig);

        if (result.Succeeded)
        {
            DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
        }
        else
        {
            // On failure the server message is shown and Result is left as it was.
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

    #region validate
    /// <summary>
    /// Stays Unchanged until SaveAsync finishes an upload that succeeds.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    /// <summary>
    /// Ignores the bool from SaveAsync. Validation and offline failures are already reported to the
    /// user inside SaveAsync.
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

    /// <summary>
    /// Parses with int.TryParse. For example, "48" gives 48, while "" or "abc" give 0. So does
    /// "3000000000", because it is beyond int range.
    /// </summary>
    public int DefaultHourCountBeforeOpeningReservationsAsInt => int.TryParse(DefaultHourCountBeforeOpeningReservations.Value, out var i) ? i : 0;

    /// <summary>
    /// Same parse-or-zero rule for the closing delay. Note that this name has no "As" before "Int".
    /// </summary>
    public int DefaultHourCountBeforeClosingReservationsInt => int.TryParse(DefaultHourCountBeforeClosingReservations.Value, out var i) ? i : 0;

    public int DefaultHourCountBeforePreventingCancelationsAsInt => int.TryParse(DefaultHourCountBeforePreventingCancelations.Value, out var i) ? i : 0;

    /// <summary>
    /// Rules are attached here so they exist before the first Validate call.
    /// </summary>
    public DefaultReservationDelayViewModel()
    {
        AddValidations();
    }

    /// <summary>
    /// Each of the three counts gets one IsIntegerRule, the only rule checked by ValidateAll.
    /// </summary>
    private void AddValidations()
    {
        // Add validations
        DefaultHourCountBeforeOpeningReservations.Validations.Add(new IsIntegerRule());
        DefaultHourCountBeforeClosingReservations.Validations.Add(new IsIntegerRule());
        DefaultHourCountBeforePreventingCancelations.Validations.Add(new IsIntegerRule());
    }

    private bool ValidateAll(out string? errorMessage)
    {
        // Because || short-circuits, once one field fails, the fields after it are not validated
        // in this pass.
        if (!DefaultHourCountBeforeOpeningReservations.Validate() ||
            !DefaultHourCountBeforeClosingReservations.Validate() ||
            !DefaultHourCountBeforePreventingCancelations.Validate())
        {
            // A single generic message is used whichever field failed.
            errorMessage = Resources_Strings.Error_FieldsMissingOrInvalid;
            return false;
        }

        errorMessage = null;
        return true;
    }
    #endregion validate
    #endregion private methods
}
