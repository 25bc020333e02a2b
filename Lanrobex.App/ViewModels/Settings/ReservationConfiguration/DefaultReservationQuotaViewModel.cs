/*
 * Edits the reservation quotas for prospects and inactive clients, plus the message shown to each
 * group when its quota is exceeded. The two counts are text fields with an IsIntegerRule, attached
 * in the constructor. The two messages have no rules. InitializeAsync converts the stored counts
 * to text and copies the messages as they are. SaveAsync validates, requires connectivity and
 * fetches the configuration again. It then writes the parsed counts and raw messages into it and
 * uploads them, setting Result to Changed on success.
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

public class DefaultReservationQuotaViewModel : ViewModelBase
{
    #region private properties
    /// <summary>
    /// Counts are held as text so the user can type freely until validation runs.
    /// </summary>
    private ValidatableString quotaReservationCountPerProspect = new(true);
    private ValidatableString quotaReservationCountPerInactiveClient = new(true);
    /// <summary>
    /// The message fields get no validation rules, so any text, including empty, is accepted at
    /// save.
    /// </summary>
    private ValidatableString messageOnQuotaReservationCountExceededForProspects = new(true);
    private ValidatableString messageOnQuotaReservationCountExceededForInactiveClients = new(true);
    #endregion private properties

    #region public properties

    public ValidatableString QuotaReservationCountPerProspect
    {
        get => quotaReservationCountPerProspect;
        set => SetProperty(ref quotaReservationCountPerProspect, value);
    }

    public ValidatableString QuotaReservationCountPerInactiveClient
    {
        get => quotaReservationCountPerInactiveClient;
        set => SetProperty(ref quotaReservationCountPerInactiveClient, value);
    }

    public ValidatableString MessageOnQuotaReservationCountExceededForProspects
    {
        get => messageOnQuotaReservationCountExceededForProspects;
        set => SetProperty(ref messageOnQuotaReservationCountExceededForProspects, value);
    }

    public ValidatableString MessageOnQuotaReservationCountExceededForInactiveClients
    {
        get => messageOnQuotaReservationCountExceededForInactiveClients;
        set => SetProperty(ref messageOnQuotaReservationCountExceededForInactiveClients, value);
    }

    #endregion public properties

    #region public methods
    public async Task InitializeAsync()
    {
        IsBusy = true;

        try
        {
            var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();

            // A stored quota of 5 appears as "5".
            QuotaReservationCountPerProspect.Value = reservationConfig.QuotaReservationCountPerProspect.ToString();
            QuotaReservationCountPerInactiveClient.Value = reservationConfig.QuotaReservationCountPerInactiveClient.ToString();
            // Messages are copied without conversion.
            MessageOnQuotaReservationCountExceededForProspects.Value = reservationConfig.MessageOnQuotaReservationCountExceededForProspects;
            MessageOnQuotaReservationCountExceededForInactiveClients.Value = reservationConfig.MessageOnQuotaReservationCountExceededForInactiveClients;
        }
        catch (System.Exception ex)
        {
            // If the fetch throws, the fields keep their earlier text and IsInitialized is still
            // set below.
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
        // Only the two count fields take part in validation. A failure shows the generic snackbar
        // and skips the network entirely.
        if (!ValidateAll(out string? errorMessage))
        {
            DialogService.ShowSnackBar(errorMessage);
            return false;
        }

        if (!await ConnectivityService.AssertOnlineWithDialog())
        {
            return false;
        }

        // Fetched again at save time so that settings not shown on this page go back unchanged.
        var reservationConfig = await OrganisationDataService.GetReservationConfigurationAsync();

        // Counts go through the AsInt properties, so text that int.TryParse rejects becomes 0.
        reservationConfig.QuotaReservationCountPerProspect = QuotaReservationCountForProspectsAsInt;
        reservationConfig.QuotaReservationCountPerInactiveClient = QuotaReservationCountForInactiveClientsAsInt;
        // The null-forgiving operator only silences the compiler. Whatever Value holds is written
        // as it is.
        reservationConfig.MessageOnQuotaReservationCountExceededForProspects = MessageOnQuotaReservationCountExceededForProspects.Value!;
        reservationConfig.MessageOnQuotaReservationCountExceededForInactiveClients = MessageOnQuotaReservationCountExceededForInactiveClients.Value!;

        var result = await OrganisationDataService.UpdateReservationConfigurationOnlineAsync(reservationConfig);

        if (result.Succeeded)
        {
            DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
        }
        else
        {
            // Shows the server's message on failure. Result keeps its previous value.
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
    /// Becomes Changed only after an upload succeeds and never returns to Unchanged.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;

    /// <summary>
    /// Runs SaveAsync under IsBusy. Its bool result is not used, because SaveAsync reports every
    /// outcome to the user itself.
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
    /// Parse-or-zero: "10" gives 10, while "" or "ten" give 0.
    /// </summary>
    public int QuotaReservationCountForProspectsAsInt => int.TryParse(QuotaReservationCountPerProspect.Value, out var i) ? i : 0;

    /// <summary>
    /// Same rule for the inactive-client quota.
    /// </summary>
    public int QuotaReservationCountForInactiveClientsAsInt => int.TryParse(QuotaReservationCountPerInactiveClient.Value, out var i) ? i : 0;

    /// <summary>
    /// Rules must be attached before the first SaveAsync, or Validate would have nothing to check.
    /// </summary>
    public DefaultReservationQuotaViewModel()
    {
        AddValidations();
    }

    /// <summary>
    /// Only the two counts receive IsIntegerRule.
    /// </summary>
    private void AddValidations()
    {
        // Add validations
        QuotaReservationCountPerProspect.Validations.Add(new IsIntegerRule());
        // The message fields are left without rules on purpose of this method's scope; nothing is
        // added for them.
        QuotaReservationCountPerInactiveClient.Validations.Add(new IsIntegerRule());
    }

    private bool ValidateAll(out string? errorMessage)
    {
        // Because || short-circuits, a failing prospect quota stops the inactive-client quota from
        // being validated in this pass.
        if (!QuotaReservationCountPerProspect.Validate() ||
            !QuotaReservationCountPerInactiveClient.Validate())
        {
            errorMessage = Resources_Strings.Error_FieldsMissingOrInvalid;
            return false;
        }

        errorMessage = null;
        return true;
    }
    #endregion validate
    #endregion private methods
}
