/*
 * Edits an appointment through four sub view models (name and colour, repetition, date, location)
 * plus this class's reservation, price, activity and payment mode settings, then saves everything
 * online as one change request. InitializeAsync loads the saved account, the appointment when an
 * id and type are given, the reservation count, and the organisation's activities and payment
 * modes, and wires the date and repetition callbacks to each other. SaveCommand validates, checks
 * connectivity, builds the request, sends it and fills Result before closing the page. EditMode
 * and the loaded appointment decide the title, whether repetition shows, and which ids are reused
 * or replaced.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

/// <summary>
/// View model of the EditAppointmentPage: creates a group appointment (single or recurring), or modifies a regular
/// appointment, a recurring appointment, or one occurrence of a recurring appointment.
/// </summary>
public class EditAppointmentViewModel : ViewModelBase
{
    /// <summary>
    /// Used when no appointment is loaded, so a 09:00 start then gets a 10:00 end.
    /// </summary>
    private const int DefaultDurationInMinutes = 60;

    /// <summary>
    /// Null means nothing was loaded; most initial values, and the choice between new and reused
    /// ids, fall back on that.
    /// </summary>
    private Appointment appointment;
    private Guid organisationId;
    /// <summary>
    /// Counted only in ModifyRegularAppointment mode. Elsewhere it stays 0 and leaves the date and
    /// dog requirement editable.
    /// </summary>
    private int reservationCount;

    private bool isDogRequired;
    private bool isDogRequiredReadonly;
    private bool isIndividual;
    private bool isDateReadonly;
    /// <summary>
    /// These field defaults match the fallbacks InitializeAsync applies when there is no
    /// appointment.
    /// </summary>
    private bool isReservableByActiveClients = true;
    private bool isReservableByInactiveClients;
    private bool isReservableByProspects;
    private int maxActiveClientCount = 10;
    private int maxInactiveClientCount;
    private int maxProspectCount;
    private bool isPriceShownToInactiveClients;
    private bool isPriceShownToProspects;
    private bool isFreeForInactiveClient = true;
    private bool isFreeForProspect = true;
    private decimal? priceForInactiveClients;
    private decimal? priceForProspects;
    private bool arePaymentModesCustomized;
    private string currencySymbol;
    private ObservableCollection<EditAppointmentActivityViewModel> costActivities = [];
    private ObservableCollection<EditAppointmentPaymentModeViewModel> paymentModes = [];

    public AppointmentEditModeEnum EditMode { get; private set; }

    public AppointmentTypeEnum? AppointmentType { get; private set; }

    /// <summary>
    /// One instance for the page's lifetime. Only a successful save changes it, so a cancelled page
    /// leaves it at its default.
    /// </summary>
    public EditAppointmentResult Result { get; } = new EditAppointmentResult();

    /// <summary>
    /// The default branch covers CreateNewAppointment. With no appointment it gives the insert
    /// title; a loaded appointment is copied into a new one and gets a duplicate title matching its
    /// type.
    /// </summary>
    public string Title => EditMode switch
    {
        AppointmentEditModeEnum.ModifyRegularAppointment => Resources_Strings.EditAppointment_TitleUpdateOccurrence,
        AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment => Resources_Strings.EditAppointment_TitleUpdateOccurrence,
        AppointmentEditModeEnum.ModifyRecurringAppointment => Resources_Strings.EditAppointment_TitleUpdateRecurrence,
        _ => appointment == null ? Resources_Strings.EditAppointment_TitleInsert
            : AppointmentType == AppointmentTypeEnum.Recurring ? Resources_Strings.EditAppointment_TitleDuplicateRecurrence : Resources_Strings.EditAppointment_TitleDuplicateOccurrence
    };

    #region Sub view models

    public EditAppointmentNameColorViewModel NameColorViewModel { get; } = new();

    public EditAppointmentRepetitionViewModel RepetitionViewModel { get; } = new();

    public EditAppointmentDateViewModel DateViewModel { get; } = new();

    public EditAppointmentLocationViewModel LocationViewModel { get; } = new();

    /// <summary>
    /// The repetition can be chosen on creation and on a recurring appointment, not on one occurrence.
    /// </summary>
    public bool IsRepeatVisible => EditMode is AppointmentEditModeEnum.CreateNewAppointment or AppointmentEditModeEnum.ModifyRecurringAppointment
                                   || (EditMode == AppointmentEditModeEnum.ModifyRegularAppointment && appointment?.RecurringAppointmentId == null);

    #endregion

    #region Appointment properties

    public bool IsDogRequired { get => isDogRequired; set => SetProperty(ref isDogRequired, value); }

    /// <summary>
    /// A dog can't become required once reservations exist.
    /// </summary>
    public bool IsDogRequiredReadonly { get => isDogRequiredReadonly; set => SetProperty(ref isDogRequiredReadonly, value); }

    public bool IsIndividual { get => isIndividual; set => SetProperty(ref isIndividual, value); }

    public bool IsDateReadonly { get => isDateReadonly; set => SetProperty(ref isDateReadonly, value); }

    public bool IsReservableByActiveClients { get => isReservableByActiveClients; set => SetProperty(ref isReservableByActiveClients, value); }

    public bool IsReservableByInactiveClients { get => isReservableByInactiveClients; set => SetProperty(ref isReservableByInactiveClients, value); }

    public bool IsReservableByProspects { get => isReservableByProspects; set => SetProperty(ref isReservableByProspects, value); }

    public int MaxActiveClientCount { get => maxActiveClientCount; set => SetProperty(ref maxActiveClientCount, value); }

    public int MaxInactiveClientCount { get => maxInactiveClientCount; set => SetProperty(ref maxInactiveClientCount, value); }

    public int MaxProspectCount { get => maxProspectCount; set => SetProperty(ref maxProspectCount, value); }

    public ValidatableString MessageForActiveClients { get; } = new ValidatableString();

    public ValidatableString MessageForInactiveClients { get; } = new ValidatableString();

    public ValidatableString MessageForProspects { get; } = new ValidatableString();

    public bool IsPriceShownToInactiveClients { get => isPriceShownToInactiveClients; set => SetProperty(ref isPriceShownToInactiveClients, value); }

    public bool IsPriceShownToProspects { get => isPriceShownToProspects; set => SetProperty(ref isPriceShownToProspects, value); }

    public bool IsFreeForInactiveClient { get => isFreeForInactiveClient; set => SetProperty(ref isFreeForInactiveClient, value); }

    public bool IsFreeForProspect { get => isFreeForProspect; set => SetProperty(ref isFreeForProspect, value); }

    public decimal? PriceForInactiveClients { get => priceForInactiveClients; set => SetProperty(ref priceForInactiveClients, value); }

    public decimal? PriceForProspects { get => priceForProspects; set => SetProperty(ref priceForProspects, value); }

    public string CurrencySymbol { get => currencySymbol; set => SetProperty(ref currencySymbol, value); }

    public ObservableCollection<EditAppointmentActivityViewModel> CostActivities
    {
        get => costActivities;
        set
        {
            SetProperty(ref costActivities, value);
            OnPropertyChanged(nameof(HasCheckedCostActivities));
        }
    }

    /// <summary>
    /// Computed from item states, so it is raised by the setter and by OnItemCheckedChanged
    /// whenever an item's IsChecked changes.
    /// </summary>
    public bool HasCheckedCostActivities => CostActivities.Any(activity => activity.IsChecked);

    public bool ArePaymentModesCustomized { get => arePaymentModesCustomized; set => SetProperty(ref arePaymentModesCustomized, value); }

    public ObservableCollection<EditAppointmentPaymentModeViewModel> PaymentModes
    {
        get => paymentModes;
        set
        {
            SetProperty(ref paymentModes, value);
            OnPropertyChanged(nameof(HasCheckedPaymentModes));
        }
    }

    public bool HasCheckedPaymentModes => PaymentModes.Any(paymentMode => paymentMode.IsChecked);

    /// <summary>
    /// Inserts the settings menu label into the disabled-message format.
    /// </summary>
    public string EditAppointment_CustomizePaymentModes_DisabledMessageFormat =>
        string.Format(Resources_Strings.EditAppointment_CustomizePaymentModes_DisabledMessageFormat, Resources_Strings.MenuMobile_Settings);

    #endregion

    #region Initialization

    public async Task InitializeAsync(AppointmentEditModeEnum editMode, AppointmentTypeEnum? appointmentType, Guid? appointmentId, DateTime startDate)
    {
        IsBusy = true;
        try
        {
            EditMode = editMode;
            AppointmentType = appointmentType;

            // The saved account supplies the organisation id written into every DTO.
            var account = await AccountService.GetSavedAccountEntityAsync();
            organisationId = account.OrganisationId;
            var organisation = await AccountService.GetSavedAccountOrganisationAsync();
            CurrencySymbol = organisation?.IsoCurrencySymbol;

            // Loading needs both the id and the type; otherwise appointment stays as it was, which
            // is null on a first call.
            if (appointmentId.HasValue && appointmentType.HasValue)
            {
                appointment = await ReservationService.CalculateAppointmentAsync(appointmentId.Value, appointmentType.Value);
            }

            // Only an existing regular appointment being modified has its reservations counted.
            if (appointment != null && EditMode == AppointmentEditModeEnum.ModifyRegularAppointment)
            {
                reservationCount = await ReservationService.GetReservationCountAsync(appointment.Id, false);
            }

            // Any reservation locks the date and the dog requirement, e.g. a count of 3 makes both
            // read-only.
            IsDateReadonly = reservationCount > 0;
            IsDogRequiredReadonly = reservationCount > 0;
            IsIndividual = appointment?.IsIndividual ?? false;
            IsDogRequired = appointment?.IsDogRequired ?? false;

            // Name and colour
            var lastAppointment = appointment == null ? await ReservationService.GetLastUsedIndividualAppointmentAsync() : null;
            // A new appointment borrows the colour of the last used individual appointment. The
            // warning about a name seen by clients shows only for group appointments.
            await NameColorViewModel.InitializeAsync(appointment?.Name,
                ReservationService.ToScheduleColor(appointment?.ScheduleColorHex ?? lastAppointment?.ScheduleColorHex),
                isVisibleWarningNameVisibleByClients: !IsIndividual);

            // Date and repetition
            var startDateTime = EditMode == AppointmentEditModeEnum.CreateNewAppointment && appointment == null
                ? startDate
                : EditMode == AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment ? startDate : appointment.StartDate;
            // The start comes from the caller's startDate when creating from scratch or creating a
            // single instance of a recurring series; otherwise it comes from the appointment, so a
            // copy keeps its original start. The end is the start plus the duration, e.g. 14:00
            // and 45 minutes give 14:45.
            var durationInMinutes = appointment?.DurationInMinutes ?? DefaultDurationInMinutes;
            // Only an existing recurring series with a non-empty rule brings its recurrence; a
            // single instance of it starts without one.
            var recurrenceInfo = AppointmentType == AppointmentTypeEnum.Recurring && EditMode != AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment && !string.IsNullOrEmpty(appointment?.RecurrenceRule)
                ? SchedulerRecurrenceManager.ParseRRule(appointment.RecurrenceRule, appointment.StartDate)
                : null;

            // Repetition is initialized first because the date view takes its IsRepeated value.
            await RepetitionViewModel.InitializeAsync(EditMode, startDateTime, recurrenceInfo);
            await DateViewModel.InitializeAsync(startDateTime.Date, startDateTime.TimeOfDay, startDateTime.AddMinutes(durationInMinutes).TimeOfDay,
                IsDateReadonly, RepetitionViewModel.IsRepeated, WarnOrPreventEnum.Prevent);
            // Assigned only after both views are initialized: the date view's start-date callback
            // calls into the repetition view, and the repetition view's toggle callback calls into
            // the date view.
            DateViewModel.OnStartDateChanged = RepetitionViewModel.OnStartDateChanged;
            RepetitionViewModel.OnIsRepeatedChanged = DateViewModel.OnIsRepeatedChanged;

            // Location
            await LocationViewModel.InitializeAsync(showLocationClient: IsIndividual, clientId: null, selectedLocationId: appointment?.LocationId, isVisibleWarningLocationVisibleByClients: !IsIndividual);

            // Online reservations
            IsReservableByActiveClients = appointment?.IsReservableByActiveClients ?? true;
            IsReservableByInactiveClients = appointment?.IsReservableByInactiveClients ?? false;
            IsReservableByProspects = appointment?.IsReservableByProspects ?? false;
            MaxActiveClientCount = appointment?.MaxActiveClientCount ?? 10;
            MaxInactiveClientCount = appointment?.MaxInactiveClientCount ?? 0;
            MaxProspectCount = appointment?.MaxProspectCount ?? 0;
            MessageForActiveClients.Value = appointment?.MessageForActiveClients;
            MessageForInactiveClients.Value = appointment?.MessageForInactiveClients;
            MessageForProspects.Value = appointment?.MessageForProspects;
            IsPriceShownToInactiveClients = appointment?.IsPriceShownToInactiveClients ?? false;
            IsPriceShownToProspects = appointment?.IsPriceShownToProspects ?? false;
            PriceForInactiveClients = appointment?.PriceForInactiveClients;
            PriceForProspects = appointment?.PriceForProspects;
            // A zero price counts as free, and FillAppointmentBase then sends null, so 0 and no
            // price end up the same.
            IsFreeForInactiveClient = PriceForInactiveClients is null or 0;
            IsFreeForProspect = PriceForProspects is null or 0;

            // Activities consumed
            var activities = await OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter { IncludeDeleted = false, IncludeDisabled = false });
            // One item per enabled, non-deleted activity. It starts checked, with the stored cost
            // and id, only when the appointment already consumes that activity; otherwise it is
            // unchecked at cost 1.
            CostActivities = new ObservableCollection<EditAppointmentActivityViewModel>(activities.Select(activity =>
            {
                var appointmentActivity = appointment?.AppointmentActivities?.FirstOrDefault(o => o.ActivityId == activity.Id);
                var item = new EditAppointmentActivityViewModel(activity.Id, activity.Name, appointmentActivity != null, appointmentActivity?.CostInUnit ?? 1)
                {
                    Id = appointmentActivity?.Id
                };
                // Keeps HasCheckedCostActivities current when the user ticks an item.
                item.PropertyChanged += OnItemCheckedChanged;
                return item;
            }));

            // Payment modes
            var paymentModeEntities = await OrganisationDataService.GetAllPaymentModesAsync(new PaymentModeFilter { IncludeDeleted = false, IncludeDisabled = false });
            // The == true turns a missing list into false, so customization is on only when the
            // appointment has at least one payment mode.
            ArePaymentModesCustomized = appointment?.AppointmentPaymentModes?.Any() == true;
            PaymentModes = new ObservableCollection<EditAppointmentPaymentModeViewModel>(paymentModeEntities.Select(paymentMode =>
            {
                var appointmentPaymentMode = appointment?.AppointmentPaymentModes?.FirstOrDefault(o => o.PaymentModeId == paymentMode.Id);
                // Without an appointment, the items are built as belonging to a regular
                // appointment.
                var item = new EditAppointmentPaymentModeViewModel(appointment?.AppointmentType ?? AppointmentTypeEnum.Regular, appointmentPaymentMode?.Id, appointment?.Id,
                    paymentMode.Id, paymentMode.Name, paymentMode.PaymentInstructions, appointmentPaymentMode != null);
                item.PropertyChanged += OnItemCheckedChanged;
                return item;
            }));

            // Both depend on EditMode and appointment, set above, and have no setter that would
            // raise them.
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(IsRepeatVisible));
        }
        catch (Exception ex)
        {
            // Initialization failures are reported, and the finally still marks the page
            // initialized with whatever was filled in.
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Shared by activity and payment mode items. It matches only the IsChecked name and raises
    /// both flags, whichever list the sender belongs to.
    /// </summary>
    private void OnItemCheckedChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(EditAppointmentActivityViewModel.IsChecked))
        {
            OnPropertyChanged(nameof(HasCheckedCostActivities));
            OnPropertyChanged(nameof(HasCheckedPaymentModes));
        }
    }

    #endregion

    #region Commands

    public ICommand AddActivityCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Checks the first activity of the list; if it is already checked, nothing visibly
            // changes.
            var firstActivity = CostActivities.FirstOrDefault();
            if (firstActivity == null)
            {
                // An empty list means the organisation has no enabled activity to offer.
                DialogService.ShowSnackBar(Resources_Strings.EditAppointment_AtLeastOneActivityIsRequired);
                return;
            }
            firstActivity.IsChecked = true;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CancelWithWarningCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Copying an existing appointment in CreateNewAppointment mode counts as a creation,
            // as does having no appointment.
            var isCreation = appointment == null || EditMode == AppointmentEditModeEnum.CreateNewAppointment;
            if (await DialogService.ShowModalOkCancelAsync(
                    isCreation ? Resources_Strings.EditAppointment_DiscardCreation_Title : Resources_Strings.EditAppointment_DiscardChanges_Title,
                    isCreation ? Resources_Strings.EditAppointment_DiscardCreation_Message : Resources_Strings.EditAppointment_DiscardChanges_Message) != OKCancelEnum.OK)
            {
                return;
            }

            // The page closes only after the user confirms with OK.
            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        // Ignores taps while a save is running, so a second request can't start before the first
        // returns.
        if (IsBusy)
            return;

        IsBusy = true;
        try
        {
            // The order is local validation, connectivity, request, then server call. Any failure
            // shows a message or returns early, keeping the page open with Result unchanged.
            var validation = ValidateAll();
            if (!validation.Succeeded)
            {
                DialogService.ShowSnackBar(validation.Message);
                return;
            }

            if (!await AssertOnlineAsync())
                return;

            var (request, data) = BuildAppointmentChangeRequest();
            var result = await ReservationService.SaveAppointmentChangeOnlineAsync(request);
            if (!result.Succeeded)
            {
                DialogService.ShowSnackBar(result.Message);
                return;
            }

            // Inserted for creations, copies included. Every other mode, such as a new instance of
            // a loaded recurring series, reports Updated. The data carries the saved appointment's
            // type, id and start.
            Result.ChangeResult(appointment == null || EditMode == AppointmentEditModeEnum.CreateNewAppointment ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated, data);
            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });

    #endregion

    #region Validation and request

    /// <summary>
    /// Returns the first failure in this order and stops there. The checks after the duration apply
    /// only to group appointments.
    /// </summary>
    private ResultDto ValidateAll()
    {
        var validation = NameColorViewModel.ValidateAll();
        if (!validation.Succeeded) return validation;

        validation = RepetitionViewModel.ValidateAll();
        if (!validation.Succeeded) return validation;

        validation = DateViewModel.ValidateStartDateTime();
        if (!validation.Succeeded) return validation;

        // A zero or negative duration fails under the start-before-end message.
        if (DateViewModel.GetDurationInMinutes() <= 0)
            return ResultDto.Fail(Resources_Strings.EditAppointment_Error_StartTimeShouldBeLessThanEndTime);

        if (!IsIndividual)
        {
            if (!HasCheckedCostActivities)
                return ResultDto.Fail(Resources_Strings.EditAppointment_Error_AtLeastOneActivityShouldBeChecked);

            if (!IsReservableByActiveClients && !IsReservableByInactiveClients && !IsReservableByProspects)
                return ResultDto.Fail(Resources_Strings.EditAppointment_Error_AtLeastOneClientTypeShouldBeChecked);

            // A price is needed only when the group can reserve and is not free. Reservable, not
            // free and no price fails, while a price of 0 passes here.
            if (IsReservableByInactiveClients && !IsFreeForInactiveClient && PriceForInactiveClients is null)
                return ResultDto.Fail(Resources_Strings.EditAppointment_Error_PriceForInactiveClientsIsRequired);

            if (IsReservableByProspects && !IsFreeForProspect && PriceForProspects is null)
                return ResultDto.Fail(Resources_Strings.EditAppointment_Error_PriceForProspectsIsRequired);

            if (ArePaymentModesCustomized && !HasCheckedPaymentModes)
                return ResultDto.Fail(Resources_Strings.EditAppointment_Error_AtLeastOnePaymentModeShouldBeChecked);
        }

        return ResultDto.Success();
    }

    /// <summary>
    /// Copies the shared editor state into any appointment DTO. The id and start come as parameters
    /// so a deleted copy can keep the original ones. Settings not edited here (reservation windows,
    /// image, out-of-quota flag) are carried from the loaded appointment, or null and false on
    /// creation. The creation date is always now, and the DTO starts enabled and not deleted.
    /// </summary>
    private void FillAppointmentBase(AppointmentBaseDto dto, Guid id, DateTime startDateTime)
    {
        dto.Id = id;
        dto.OrganisationId = organisationId;
        dto.Name = NameColorViewModel.Name.Value;
        dto.StartDate = startDateTime;
        dto.DurationInMinutes = DateViewModel.GetDurationInMinutes();
        dto.IsDogRequired = IsDogRequired;
        dto.ScheduleColorHex = NameColorViewModel.ScheduleColor.ToHex();
        dto.IsReservableByActiveClients = IsReservableByActiveClients;
        dto.IsReservableByInactiveClients = IsReservableByInactiveClients;
        dto.IsReservableByProspects = IsReservableByProspects;
        dto.MaxActiveClientCount = MaxActiveClientCount;
        dto.MaxInactiveClientCount = MaxInactiveClientCount;
        dto.MaxProspectCount = MaxProspectCount;
        dto.MessageForActiveClients = MessageForActiveClients.Value;
        dto.MessageForInactiveClients = MessageForInactiveClients.Value;
        dto.MessageForProspects = MessageForProspects.Value;
        dto.HourCountBeforeOpeningReservations = appointment?.HourCountBeforeOpeningReservations;
        dto.HourCountBeforeClosingReservations = appointment?.HourCountBeforeClosingReservations;
        dto.HourCountBeforePreventingCancelations = appointment?.HourCountBeforePreventingCancelations;
        dto.IsPriceShownToInactiveClients = IsPriceShownToInactiveClients;
        dto.IsPriceShownToProspects = IsPriceShownToProspects;
        // Free wins over any typed price, so a free group sends null.
        dto.PriceForInactiveClients = IsFreeForInactiveClient ? null : PriceForInactiveClients;
        dto.PriceForProspects = IsFreeForProspect ? null : PriceForProspects;
        // With no chosen location, null is sent.
        dto.LocationId = LocationViewModel.Location?.Value?.Id;
        dto.OrganisationImageId = appointment?.OrganisationImageId;
        dto.IsIndividual = IsIndividual;
        dto.IsOutOfQuotaReservationCountPerPerson = appointment?.IsOutOfQuotaReservationCountPerPerson ?? false;
        dto.IsEnabled = true;
        dto.IsDeleted = false;
        dto.CreationDate = DateTimeService.UtcNowOffset;
    }

    /// <summary>
    /// Chooses between a recurring and a regular DTO and returns the request plus the data for
    /// Result. Child rows for activities, levels and payment modes all get fresh ids and the
    /// parent's creation date. Example: modifying a standalone regular appointment with repetition
    /// switched on sends a new recurring series and a deleted copy of the old regular one.
    /// Modifying a series with repetition off sends a new regular appointment and the series id to
    /// delete.
    /// </summary>
    private (AppointmentChangeRequest Request, List<EditAppointmentData> Data) BuildAppointmentChangeRequest()
    {
        var startDateTime = DateViewModel.StartDateTime!.Value;
        var activities = CostActivities.Where(activity => activity.IsChecked).ToList();
        // Payment modes go out only when customized; otherwise the list is empty.
        var paymentModeIds = ArePaymentModesCustomized ? PaymentModes.Where(paymentMode => paymentMode.IsChecked).Select(paymentMode => paymentMode.PaymentModeId).ToList() : [];
        // Levels can't be edited here, so the loaded appointment's level ids are resent, or none
        // on creation.
        var levelIds = appointment?.AppointmentLevels?.Select(level => level.LevelId).ToList() ?? [];
        var isModification = EditMode is AppointmentEditModeEnum.ModifyRegularAppointment or AppointmentEditModeEnum.ModifyRecurringAppointment;

        // The recurring branch needs repetition on and any mode except
        // CreateNewInstanceOfRecurringAppointment, which always yields a single regular
        // occurrence.
        if (RepetitionViewModel.IsRepeated && EditMode != AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment)
        {
            // The series id is kept only when an existing series is modified; copies and converted
            // regular appointments get a new one.
            var recurringId = isModification && AppointmentType == AppointmentTypeEnum.Recurring ? appointment.Id : Guid.NewGuid();
            var recurring = new RecurringAppointmentDto
            {
                RecurrenceRule = SchedulerRecurrenceManager.GenerateRRule(RepetitionViewModel.SchedulerRecurrenceInfo, startDateTime, DateViewModel.EndDateTime!.Value)
            };
            FillAppointmentBase(recurring, recurringId, startDateTime);

            RegularAppointmentChangeRequest deletedRegularRequest = null;
            // A modified regular appointment that becomes a series is resent under its old id and
            // start, then marked deleted.
            if (isModification && AppointmentType == AppointmentTypeEnum.Regular)
            {
                var deletedRegular = new RegularAppointmentDto { IsCanceled = false, RecurringAppointmentId = appointment.RecurringAppointmentId, RecurringAppointmentDate = appointment.RecurringAppointmentDate };
                FillAppointmentBase(deletedRegular, appointment.Id, appointment.StartDate);
                // Set after FillAppointmentBase, which resets IsDeleted to false.
                deletedRegular.IsDeleted = true;
                deletedRegularRequest = new RegularAppointmentChangeRequest(deletedRegular, [], [], []);
            }

            var request = new AppointmentChangeRequest(deletedRegularRequest == null ? null : [deletedRegularRequest],
            [
                new RecurringAppointmentChangeRequest(recurring,
                    activities.Select(activity => new RecurringAppointmentActivityDto { Id = Guid.NewGuid(), RecurringAppointmentId = recurringId, ActivityId = activity.ActivityId, CostInUnit = activity.CostInUnit, IsEnabled = true, CreationDate = recurring.CreationDate }).ToList(),
                    levelIds.Select(levelId => new RecurringAppointmentLevelDto { Id = Guid.NewGuid(), RecurringAppointmentId = recurringId, LevelId = levelId, IsEnabled = true, CreationDate = recurring.CreationDate }).ToList(),
                    paymentModeIds.Select(paymentModeId => new RecurringAppointmentPaymentModeDto { Id = Guid.NewGuid(), RecurringAppointmentId = recurringId, PaymentModeId = paymentModeId, IsEnabled = true, CreationDate = recurring.CreationDate }).ToList())
            ],
            // a regular appointment turned into a recurring one is deleted; a recurring one keeps its id
            null);

            return (request, [new EditAppointmentData(AppointmentTypeEnum.Recurring, recurringId, startDateTime)]);
        }
        else
        {
            // The id is reused only when a regular appointment is modified. New instances, copies
            // and series turned regular get a new id.
            var regularId = isModification && AppointmentType == AppointmentTypeEnum.Regular ? appointment.Id : Guid.NewGuid();
            // A new instance links to the series it was opened from and records the original
            // occurrence date from DateViewModel.InitialStartDate. Other regular appointments keep
            // their stored link, or none on creation.
            var regular = new RegularAppointmentDto
            {
                IsCanceled = false,
                RecurringAppointmentId = EditMode == AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment ? appointment?.Id : appointment?.RecurringAppointmentId,
                RecurringAppointmentDate = EditMode == AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment ? DateViewModel.InitialStartDate.Date : appointment?.RecurringAppointmentDate,
            };
            FillAppointmentBase(regular, regularId, startDateTime);

            // Modifying a series that is no longer repeated sends its id for deletion alongside
            // the new regular appointment.
            var deletedRecurringAppointmentId = EditMode == AppointmentEditModeEnum.ModifyRecurringAppointment && AppointmentType == AppointmentTypeEnum.Recurring ? appointment.Id : (Guid?)null;

            var request = new AppointmentChangeRequest(
            [
                new RegularAppointmentChangeRequest(regular,
                    activities.Select(activity => new RegularAppointmentActivityDto { Id = Guid.NewGuid(), RegularAppointmentId = regularId, ActivityId = activity.ActivityId, CostInUnit = activity.CostInUnit, IsEnabled = true, CreationDate = regular.CreationDate }).ToList(),
                    levelIds.Select(levelId => new RegularAppointmentLevelDto { Id = Guid.NewGuid(), RegularAppointmentId = regularId, LevelId = levelId, IsEnabled = true, CreationDate = regular.CreationDate }).ToList(),
                    paymentModeIds.Select(paymentModeId => new RegularAppointmentPaymentModeDto { Id = Guid.NewGuid(), RegularAppointmentId = regularId, PaymentModeId = paymentModeId, IsEnabled = true, CreationDate = regular.CreationDate }).ToList())
            ], null, deletedRecurringAppointmentId);

            return (request, [new EditAppointmentData(AppointmentTypeEnum.Regular, regularId, startDateTime)]);
        }
    }

    #endregion
}
