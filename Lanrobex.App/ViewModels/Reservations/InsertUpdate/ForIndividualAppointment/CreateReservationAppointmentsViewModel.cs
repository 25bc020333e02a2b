/*
 * Handles the appointment part of the individual-appointment wizard through three child view
 * models: date and time, name and color, and location. InitializeAsync must run before the other
 * methods, because it keeps the reservation content changes and prefills the children. The prefill
 * uses the start date, a one-hour slot, the client's name, the last used color and the location
 * from FindLocationClientAsync. ValidateAll checks the date and then the name and color, and
 * AskToConfirmWarningAsync lets the user accept date and location warnings one at a time.
 * GetCreateIndividualAppointmentRequestAsync merges the children's values with the stored content
 * changes into one create request.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment;

public class CreateReservationAppointmentsViewModel : ViewModelBase
{
    public EditAppointmentDateViewModel DateViewModel
    {
        get => dateViewModel; 
        set => SetProperty(ref dateViewModel, value);
    }

    private EditAppointmentDateViewModel dateViewModel = new();

    public EditAppointmentNameColorViewModel NameColorViewModel
    {
        get => nameColorViewModel;
        set => SetProperty(ref nameColorViewModel, value);
    }

    private EditAppointmentNameColorViewModel nameColorViewModel = new();

    public EditAppointmentLocationViewModel LocationViewModel
    {
        get => locationViewModel;
        set => SetProperty(ref locationViewModel, value);
    }

    private EditAppointmentLocationViewModel locationViewModel = new();

    /// <summary>
    /// Recomputed on every read by running the full ValidateAll; the result is not cached.
    /// </summary>
    public bool CanGoNext => ValidateAll().Succeeded;

    /// <summary>
    /// Null until InitializeAsync runs; it supplies the client, dog, activity, cost and price for
    /// the request.
    /// </summary>
    private CreateReservationContentChange ReservationContentChange;

    public CreateReservationAppointmentsViewModel()
    {
    }

    #region Functions

    public async Task InitializeAsync(DateTime startDate, CreateReservationContentChange reservationContentChange)
    {
        // A null argument throws before any child view model is touched.
        ReservationContentChange = reservationContentChange ?? throw new ArgumentNullException(nameof(reservationContentChange));
        // The slot defaults to one hour from the start's time of day, so a start at 09:30 gives
        // 09:30 to 10:30. A start during a closure produces a warning but is not blocked.
        await DateViewModel.InitializeAsync(
            startDate: startDate, 
            startTime: startDate.TimeOfDay, 
            endTime: startDate.AddMinutes(60).TimeOfDay,
            isDateReadonly: false,
            isRepeated: false,
            behaviorWhenStartingDuringClosure: WarnOrPreventEnum.Warn);

        //prefill name
        var defaultName = await GetSuggestedAppointmentName(reservationContentChange.ClientId);
        
        //prefill color
        var lastAppointment = await ReservationService.GetLastUsedIndividualAppointmentAsync();
        // The color follows the last individual appointment used; when there is none, a null hex
        // is passed to ToScheduleColor.
        await NameColorViewModel.InitializeAsync(defaultName, ReservationService.ToScheduleColor(lastAppointment?.ScheduleColorHex), false);

        //we prefill location
        LocationEntity? location = await OrganisationDataService.FindLocationClientAsync();
        // Preselects the location found by FindLocationClientAsync, or no location when that call
        // returns null.
        await LocationViewModel.InitializeAsync(showLocationClient: true, clientId: reservationContentChange.ClientId,
            selectedLocationId: location?.Id, isVisibleWarningLocationVisibleByClients: false);
    }

    public ResultDto ValidateAll()
    {
        // Stops at the first failing check, with the date checked before the name and color; the
        // location is not validated here.
        var validationResult = DateViewModel.ValidateAll();
        if (!validationResult.Succeeded) return validationResult;

        validationResult = NameColorViewModel.ValidateAll();
        if (!validationResult.Succeeded) return validationResult;

        return ResultDto.Success();
    }

    private async Task<string?> GetSuggestedAppointmentName(Guid clientId)
    {
        var client = await ClientService.FindAsync(clientId);
        var fullName = DisplayHelper.GetFullName(client.FirstName, client.LastName, null, 
            DisplayHelper.FullNameTypeEnum.FirstNameLastName);
        // A null or empty full name gives null rather than an empty suggestion.
        return string.IsNullOrEmpty(fullName) ? null : fullName;
    }

    /// <summary>
    /// Shows the date warning and then the location warning, each only when present. Any answer
    /// other than OK stops and returns false; true means every warning shown was accepted.
    /// </summary>
    public async Task<bool> AskToConfirmWarningAsync()
    {
        string? dateWarning;
        if (DateViewModel.HasWarning(out dateWarning))
        {
            var answer = await DialogService.ShowModalOkCancelAsync(
                Resources_Strings.Generic_Warning,
                dateWarning,
                okText: Resources_Strings.Generic_Understood,
                imageSource: ResourceHelper.GetImageSource("undraw_warning_re_eoyh.png")
            );
            if (answer != OKCancelEnum.OK) return false;
        }

        string? locationWarning;
        if (LocationViewModel.HasWarning(out locationWarning))
        {
            var answer = await DialogService.ShowModalOkCancelAsync(
                Resources_Strings.Generic_Warning,
                locationWarning,
                okText: Resources_Strings.Generic_Understood,
                imageSource: ResourceHelper.GetImageSource("undraw_notify_re_65on.png")
            );
            if (answer != OKCancelEnum.OK) return false;
        }

        return true;
    }

    /// <summary>
    /// Relies on InitializeAsync having run and ValidateAll having passed, because the name, the
    /// start time and the content changes are dereferenced with null-forgiving operators. The
    /// location id stays null when no location is chosen.
    /// </summary>
    public async Task<CreateIndividualAppointmentRequest> GetCreateIndividualAppointmentRequestAsync()
    {
        var request = await ReservationService.GetCreateIndividualAppointmentRequestAsync(
            name: NameColorViewModel.Name!.Value!,
            startDate: DateViewModel.StartDateTime!.Value!,
            durationInMinutes: DateViewModel.GetDurationInMinutes()!,
            locationId: LocationViewModel.Location?.Value.Id,
            scheduleColorHex: NameColorViewModel.ScheduleColor.ToHex()!,
            clientId: ReservationContentChange.ClientId,
            dogId: ReservationContentChange.DogId,
            membershipActivityId: ReservationContentChange.MembershipActivityId,
            costInUnit: ReservationContentChange.CostInUnit,
            price: ReservationContentChange.Price);
        
        return request;
    }

    #endregion

}
