/*
 * Shows the detail of one appointment occurrence (regular, recurring, individual or group) and
 * offers map, modify, duplicate, cancel, uncancel, delete and follow-up individual appointment
 * actions on it. InitializeAsync loads the appointment through ReservationService, resolves its
 * individual client, location and levels, fills the display properties, fills one of the two
 * reservation child view models and subscribes to the group view's messages. The Ask* helpers turn
 * the user's choice between a whole recurring series and a single occurrence into the id, type and
 * date to act on, mostly through GetAppointmentDataAsync. Each command that changes data records
 * ContentActionExResult and then either reloads through InitializeAsync or pops the page. Commands
 * dereference Appointment with the null-forgiving operator, so InitializeAsync must have completed
 * successfully first.
 */
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.Views.Clients.Detail;
using Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;
using Lanrobex.App.Views.Planning.InsertUpdate;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Planning.Detail;
using Lanrobex.App.ViewModels.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Appointments.Detail
{
    public class AppointmentViewModel : ViewModelBase
    {
        // Record Appointment
        private DateTime instanceDate;
        /// <summary>
        /// Date of the occurrence being shown. For a recurring appointment it can differ from
        /// Appointment.StartDate. It feeds the group reservations view, the closure check, the
        /// cancel request and the delete request.
        /// </summary>
        public DateTime InstanceDate { get => instanceDate; set => SetProperty(ref instanceDate, value); }

        private Appointment? appointment;
        /// <summary>
        /// Private and assigned only by InitializeAsync. Every later step reads it, and most of
        /// them assume it is non-null.
        /// </summary>
        private Appointment? Appointment { get => appointment; set => SetProperty(ref appointment, value); }

        private bool isCanceled;
        /// <summary>
        /// The setter also raises change notifications for CanDelete, CanCancel and CanUncancel.
        /// Those three are computed from this value and have no field of their own, so bindings
        /// would otherwise keep stale values.
        /// </summary>
        public bool IsCanceled { get => isCanceled; set { SetProperty(ref isCanceled, value); OnPropertyChanged(nameof(CanDelete)); OnPropertyChanged(nameof(CanCancel)); OnPropertyChanged(nameof(CanUncancel)); } }
        /// <summary>
        /// Uncancel is offered only for canceled appointments that are not individual.
        /// IsIndividual's setter also raises this notification, so the order in which the two are
        /// set does not matter.
        /// </summary>
        public bool CanUncancel { get => this.IsCanceled && !this.IsIndividual; }
        /// <summary>
        /// CanDelete and CanCancel are always opposite: a canceled appointment can only be deleted,
        /// and an active one can only be canceled.
        /// </summary>
        public bool CanDelete { get => this.IsCanceled; }
        public bool CanCancel { get => !this.IsCanceled; }

        private TimeSpan startTime;
        public TimeSpan StartTime { get => startTime; set => SetProperty(ref startTime, value); }
        private TimeSpan endTime;
        public TimeSpan EndTime { get => endTime; set => SetProperty(ref endTime, value); }

        private string recurringStartDateAsString;
        /// <summary>
        /// Long date string of the recurring series' start. It is null when the appointment is
        /// neither recurring nor linked to a series (see InitializeAsync).
        /// </summary>
        public string RecurringStartDateAsString { get => recurringStartDateAsString; set => SetProperty(ref recurringStartDateAsString, value); }

        private bool isRecurringAppointmentAvailable;
        /// <summary>
        /// Decides whether the modify and delete actions first ask the user to choose between the
        /// whole series and this single occurrence.
        /// </summary>
        public bool IsRecurringAppointmentAvailable { get => isRecurringAppointmentAvailable; set => SetProperty(ref isRecurringAppointmentAvailable, value); }

        private string name;
        public string Name { get => name; set => SetProperty(ref name, value); }
        private string locationName;
        public string LocationName { get => locationName; set => SetProperty(ref locationName, value); }
        private string locationNameForMap;
        /// <summary>
        /// Label passed with LocationAddress to the map. For a location that uses the client's
        /// address, it is the individual client's full name instead of the location name.
        /// </summary>
        public string LocationNameForMap { get => locationNameForMap; set => SetProperty(ref locationNameForMap, value); }
        private string locationAddress;
        public string LocationAddress { get => locationAddress; set => SetProperty(ref locationAddress, value); }

        private bool hasLevels;
        public bool HasLevels { get => hasLevels; set => SetProperty(ref hasLevels, value); }
        private string levelNamesText;
        /// <summary>
        /// Comma-separated level names ordered by rank, or the generic "all levels" text when the
        /// appointment has no levels.
        /// </summary>
        public string LevelNamesText { get => levelNamesText; set => SetProperty(ref levelNamesText, value); }

        private bool isReservableOnline;
        public bool IsReservableOnline { get => isReservableOnline; set => SetProperty(ref isReservableOnline, value); }
        private bool isDuringClosure;
        /// <summary>
        /// True when the organisation is closed on InstanceDate. The check uses the occurrence
        /// date, not the appointment's StartDate.
        /// </summary>
        public bool IsDuringClosure { get => isDuringClosure; set => SetProperty(ref isDuringClosure, value); }
        private bool isIndividual;
        /// <summary>
        /// Also raises CanUncancel, because that value depends on both this flag and IsCanceled.
        /// </summary>
        public bool IsIndividual { get => isIndividual; set { SetProperty(ref isIndividual, value); OnPropertyChanged(nameof(CanUncancel)); } }

        /// <summary>
        /// Starts as Unchanged and is overwritten with Updated, Deleted or the edit page's action
        /// whenever a command changes data. Nothing in this class resets it, so after several
        /// actions it holds the most recent change. It is readable from outside.
        /// </summary>
        public ContentActionExEnum ContentActionExResult { get; private set; } = ContentActionExEnum.Unchanged;

        // Clients reservations
        private ReservationsGroupViewModel reservationsGroupViewModel = new ReservationsGroupViewModel();
        /// <summary>
        /// Both child view models are created eagerly. Each InitializeAsync call initializes only
        /// one of them, depending on whether the appointment is individual.
        /// </summary>
        public ReservationsGroupViewModel ReservationsGroupViewModel { get => reservationsGroupViewModel; set => SetProperty(ref reservationsGroupViewModel, value); }

        private ReservationIndividualViewModel reservationIndividualViewModel = new ReservationIndividualViewModel();
        public ReservationIndividualViewModel ReservationIndividualViewModel { get => reservationIndividualViewModel; set => SetProperty(ref reservationIndividualViewModel, value); }

        // Schedule color
        private Color scheduleColor;
        /// <summary>
        /// Colour resolved by ReservationService.ToScheduleColor from the appointment's hex string.
        /// </summary>
        public Color ScheduleColor { get => scheduleColor; set => SetProperty(ref scheduleColor, value); }

        /// <summary>
        /// Does no work. State is filled by InitializeAsync, which must be awaited before any
        /// command runs.
        /// </summary>
        public AppointmentViewModel() { }

        /// <summary>
        /// Also called again to reload the page: by the messenger handler, by the modify,
        /// duplicate, cancel and uncancel commands, and each time with possibly a different id,
        /// type or date.
        /// </summary>
        public async Task InitializeAsync(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime instanceDate)
        {
            // The finally block clears IsBusy and sets IsInitialized even when loading throws. A
            // failed load therefore leaves the page marked as initialized with whatever properties
            // were set before the failure.
            this.IsBusy = true;

            try
            {
                //
                // Load Appointment
                //
                this.InstanceDate = instanceDate;

                // A null result throws below. An individual appointment is accepted only when
                // requested as Regular; for example, an individual appointment requested as
                // Recurring throws UnexpectedResultException.
                this.Appointment = await ReservationService.CalculateAppointmentAsync(appointmentId, appointmentType);
                if (this.Appointment == null)
                {
                    throw new UnexpectedResultException($"No appointment found with appointmentId={appointmentId} and appointmentType={appointmentType}");
                }
                if (this.Appointment.IsIndividual && appointmentType != AppointmentTypeEnum.Regular)
                {
                    throw new UnexpectedResultException($"Individual appointment cannot be of type {appointmentType} (found for appointmentId={appointmentId})");
                }

                this.IsIndividual = this.Appointment.IsIndividual;

                // Passes the backing field, which holds the same object as the Appointment
                // property. GetIndividualClientAsync returns null for group appointments.
                ClientEntity? individualClient = await this.GetIndividualClientAsync(this.appointment);
                // The location is looked up only when the appointment has a LocationId; otherwise
                // it stays null, and so do the location name, address and map label.
                LocationEntity? location = this.Appointment.LocationId == null ? null : await this.OrganisationDataService.FindLocationAsync(this.Appointment.LocationId.Value);
                // Level ids come from AppointmentLevels, which is assumed to be non-null here.
                List<LevelEntity> levels = await this.OrganisationDataService.FindAllLevelsAsync(this.Appointment!.AppointmentLevels!.Select(al => al.LevelId));


                this.IsCanceled = Appointment.IsCanceled;
                this.StartTime = Appointment.StartDate.TimeOfDay;
                // EndTime is computed by adding the duration to the full StartDate and then
                // keeping only the time of day. For example, a 23:30 start with 90 minutes gives
                // 01:00, which is earlier than StartTime, because the date part is dropped.
                this.EndTime = Appointment.StartDate.AddMinutes(Appointment.DurationInMinutes).TimeOfDay;

                // True when the appointment is itself recurring, or is a regular instance that
                // points to a recurring series.
                this.IsRecurringAppointmentAvailable = Appointment != null && (Appointment.AppointmentType == AppointmentTypeEnum.Recurring || Appointment.RecurringAppointmentId.HasValue == true);
                // For a recurring appointment this is its own start date. For a regular
                // appointment linked to a series, the series is fetched to read its start date.
                // Otherwise the value is null.
                this.RecurringStartDateAsString = appointment.AppointmentType == AppointmentTypeEnum.Recurring
                    ? Appointment.StartDate.ToDateLongString()
                    : Appointment.RecurringAppointmentId != null
                        ? (await ReservationService.FindRecurringAppointmentAsync(Appointment.RecurringAppointmentId.Value)).StartDate.ToDateLongString()
                        : null;

                this.Name = this.Appointment.Name;
                this.LocationName = location?.Name;
                // Both values depend on whether the location uses the client's address. Without an
                // individual client, that kind of location yields a null address.
                this.LocationAddress = GetLocationAddress(location, individualClient);
                this.LocationNameForMap = GetLocationNameForMap(location, individualClient);

                this.HasLevels = levels.Any();
                // Levels are sorted by Rank before joining. For example, "B" with rank 2 and "A"
                // with rank 1 give "A, B". An empty list gives the generic text and sets HasLevels
                // to false.
                this.LevelNamesText = levels.Any() ? string.Join(", ", levels.OrderBy(o => o.Rank).Select(o => o.Name)) : Resources_Strings.Generic_AllLevels;

                // Counts as reservable online if any one of the three client groups may reserve.
                this.IsReservableOnline = Appointment.IsReservableByActiveClients || Appointment.IsReservableByInactiveClients || Appointment.IsReservableByProspects;
                this.IsDuringClosure = await OrganisationDataService.IsClosedAtAsync(instanceDate);

                // Fill reservations
                await this.InitializeReservationsAsync();

                ScheduleColor = this.ReservationService.ToScheduleColor(this.Appointment?.ScheduleColorHex);
                // Runs on every initialization; the method unregisters before registering again.
                this.SubscribeToChildrenEvents();
            }
            finally
            {
                this.IsBusy = false;
                this.IsInitialized = true;
            }

        }

        /// <summary>
        /// Fills whichever child view model matches the appointment and hands it
        /// OnReservationClientClicked as the click callback. It is also called alone after a client
        /// page reports a change, so that only the reservations refresh.
        /// </summary>
        private async Task InitializeReservationsAsync()
        {
            if (this.Appointment!.IsIndividual)
            {
                await this.ReservationIndividualViewModel.InitializeAsync(this.Appointment!.Id, OnReservationClientClicked);
            }
            else
            {
                await this.ReservationsGroupViewModel.InitializeAsync(this.Appointment!.AppointmentType, this.Appointment!.Id, this.InstanceDate, OnReservationClientClicked);
            }
        }

        private void SubscribeToChildrenEvents()
        {
            // CommunityToolkit's messenger throws if a recipient registers twice for the same
            // message type and token. InitializeAsync calls this method on every reload, so the
            // existing registration is removed first. The token is taken from the current
            // ReservationsGroupViewModel.
            WeakReferenceMessenger.Default.Unregister<NewInstanceOfRecurringAppointmentCreated, MessageToken>(this, ReservationsGroupViewModel.MessageToken);
            // When the group view creates a new instance of a recurring appointment, the message
            // carries the new appointment id. The page then reloads it as a Regular appointment on
            // the same InstanceDate. Exceptions are caught here because this async lambda is not
            // awaited by any caller.
            WeakReferenceMessenger.Default.Register<NewInstanceOfRecurringAppointmentCreated, MessageToken>(this, ReservationsGroupViewModel.MessageToken, async (sender, message) =>
            {
                try
                {
                    var newAppointmentId = message.Value;
                    await InitializeAsync(AppointmentTypeEnum.Regular, newAppointmentId, this.InstanceDate);
                }
                catch (Exception exception)
                {
                    await this.ExceptionService.HandleExceptionAsync(exception);
                }
            });
        }

        /// <summary>
        /// Returns null for group appointments and for individual appointments that have no
        /// reservation. Otherwise it returns the client found by the reservation's ClientId.
        /// </summary>
        private async Task<ClientEntity?> GetIndividualClientAsync(Appointment appointment)
        {
            if (!appointment.IsIndividual)
            {
                return null;
            }

            var reservationEntity = await ReservationService.GetIndividualReservationAsync(appointment.AppointmentType, appointment.Id);
            if (reservationEntity == null)
            {
                return null;
            }

            return await ClientService.FindAsync(reservationEntity.ClientId);

        }

        /// <summary>
        /// Returns null without a location, the location's own name for a fixed address, and the
        /// individual client's full name when the location is the client's address. In that last
        /// case the name parts are null if there is no client.
        /// </summary>
        private string? GetLocationNameForMap(LocationEntity? location, ClientEntity? individualClient)
        {
            if (location == null)
            {
                return null;
            }

            if (!location.IsClientAddress)
            {
                return location.Name;
            }
            else
            {
                return DisplayHelper.GetFullName(individualClient?.FirstName, individualClient?.LastName);
            }
        }

        /// <summary>
        /// Mirrors GetLocationNameForMap. A fixed location gives its stored address; a
        /// client-address location gives the client's six address parts formatted by
        /// OpenUrlService.GetMapAddress, or null when there is no client.
        /// </summary>
        private string? GetLocationAddress(LocationEntity? location, ClientEntity? individualClient)
        {
            if (location == null)
            {
                return null;
            }

            if (!location.IsClientAddress)
            {
                return location.Address;
            }

            if (individualClient == null)
            {
                return null;
            }

            return OpenUrlService.GetMapAddress(individualClient.Address1, individualClient.Address2, individualClient.Address3, individualClient.AddressComplement, individualClient.ZipCode, individualClient.City);
        }



        /// <summary>
        /// Maps the requested scope to the id and start date to act on. Regular always gives the
        /// loaded appointment's own id and start date. Recurring gives the loaded appointment
        /// itself when it is recurring, or fetches its series when it is a regular instance. For
        /// example, a loaded instance of series S asked for Recurring returns (S.Id, S.StartDate).
        /// The Recurring case requires RecurringAppointmentId to have a value.
        /// </summary>
        private async Task<(Guid appointmentId, DateTime startDate)> GetAppointmentDataAsync(AppointmentTypeEnum appointmentType)
        {
            switch (appointmentType)
            {
                case AppointmentTypeEnum.Regular:
                    // click appointment id is the individual id (or the one for the group)
                    return (this.Appointment!.Id, this.Appointment.StartDate);
                case AppointmentTypeEnum.Recurring:
                    if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Regular)
                    {
                        // click appointment id is regular (individual appointment): user wants the recurring appointment id.
                        RecurringAppointmentEntity recurringAppointment = await this.ReservationService.FindRecurringAppointmentAsync(this.Appointment.RecurringAppointmentId!.Value);
                        return (recurringAppointment.Id, recurringAppointment.StartDate);
                    }
                    else if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Recurring)
                    {
                        // click appointment id is recurring: user wants the recurring appointment id.
                        return (this.Appointment.Id, this.Appointment.StartDate);
                    }
                    // Leaves the switch and reaches the throw below when the loaded appointment is
                    // neither Regular nor Recurring.
                    break;
            }

            throw new NotImplementedException($"Unexpected AppointmentTypeEnum combination '{appointmentType}' + '{this.Appointment!.AppointmentType}'.");
        }


        /// <summary>
        /// Shows no prompt. It duplicates the recurring series when one is available and the single
        /// appointment otherwise, always in CreateNewAppointment mode, so it never returns null.
        /// </summary>
        private async Task<EditAppointmentParameters> AskDuplicateParametersAsync()
        {
            AppointmentTypeEnum result = IsRecurringAppointmentAvailable ? AppointmentTypeEnum.Recurring : AppointmentTypeEnum.Regular;
            var (appointmentId, startDateTime) = await GetAppointmentDataAsync(result);

            return new EditAppointmentParameters(AppointmentEditModeEnum.CreateNewAppointment, result, appointmentId, startDateTime);
        }

        /// <summary>
        /// Returns null when the user dismisses the dialog. Without a series there is no prompt,
        /// and the regular appointment is modified directly.
        /// </summary>
        private async Task<EditAppointmentParameters?> AskEditParametersAsync()
        {
            // Can modify only all appointments or current appointment
            if (IsRecurringAppointmentAvailable)
            {
                // Each button carries an AppointmentTypeEnum value, and the returned object is
                // cast back to that nullable enum. A dismissed dialog gives null.
                var result = (AppointmentTypeEnum?)await this.DialogService.ShowModalMultipleButtonsAsync(Resources_Strings.Appointment_PopupModify_Title, string.Format(Resources_Strings.Appointment_PopupModify_TextFormat, InstanceDate.ToDateTimeHourMinuteString()), new List<PopupButtonViewModel>
                {
                    new PopupButtonViewModel(Resources_Strings.Appointment_PopupModify_RecurringButtonText, AppointmentTypeEnum.Recurring, Domain.Enum.ButtonStyleEnum.Normal),
                    new PopupButtonViewModel(Resources_Strings.Appointment_PopupModify_RegularButtonText, AppointmentTypeEnum.Regular, Domain.Enum.ButtonStyleEnum.Normal)
                }, ResourceHelper.GetImageSource("repeat_exclamation.png"));

                if (result == null)
                {
                    return null;
                }

                switch (result.Value)
                {
                    case AppointmentTypeEnum.Regular:

                        {
                            // Choosing a single occurrence of a recurring appointment does not
                            // edit the series. It creates a new regular instance at InstanceDate
                            // from the recurring appointment's id.
                            if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Recurring)
                            {
                                // click appointment id is recurring: user wants the regular appointment id (from the instance date).
                                return new EditAppointmentParameters(AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment, this.Appointment.AppointmentType, this.Appointment.Id, this.InstanceDate);
                            }
                            else if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Regular)
                            {
                                // click appointment id is regular (individual appointment): user wants the regular appointment id.
                                return new EditAppointmentParameters(AppointmentEditModeEnum.ModifyRegularAppointment, this.Appointment.AppointmentType, this.Appointment.Id, this.Appointment.StartDate);
                            }
                            break;
                        }
                    case AppointmentTypeEnum.Recurring:

                        {
                            if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Recurring)
                            {
                                // click appointment id is recurring: user wants the recurring appointment id.
                                return new EditAppointmentParameters(AppointmentEditModeEnum.ModifyRecurringAppointment, this.Appointment.AppointmentType, this.Appointment.Id, this.Appointment.StartDate);
                            }
                            else if (this.Appointment!.AppointmentType == AppointmentTypeEnum.Regular)
                            {
                                // click appointment id is regular (group appointment or individual appointment): user wants the recurring appointment id.
                                if (this.Appointment.RecurringAppointmentId == null)
                                {
                                    throw new OperationException($"To modify a recurring appointment, the current regular appointment Id='{this.Appointment.Id}' should belong to a recurring appointment.");
                                }


                                var recurringAppointment = await ReservationService.FindRecurringAppointmentAsync(this.Appointment.RecurringAppointmentId.Value);
                                if (recurringAppointment == null)
                                {
                                    throw new UnexpectedResultException($"Cannot find recurring appointment with Id = '{this.Appointment.RecurringAppointmentId.Value}'");
                                }

                                // The parameters use the series' type, id and start date rather
                                // than those of the loaded regular instance.
                                return new EditAppointmentParameters(AppointmentEditModeEnum.ModifyRecurringAppointment, AppointmentTypeEnum.Recurring, this.Appointment.RecurringAppointmentId.Value, recurringAppointment.StartDate);
                            }
                            break;
                        }
                }

                // Reached when the loaded appointment's type matches neither case for the chosen
                // button.
                throw new NotImplementedException($"Unexpected combination AppointmentTypeEnum = '{result.Value}' and AppointmentType '{this.Appointment!.AppointmentType}'");
            }
            else
            {
                return new EditAppointmentParameters(AppointmentEditModeEnum.ModifyRegularAppointment, this.Appointment.AppointmentType, this.Appointment.Id, this.Appointment.StartDate);
            }
        }

        /// <summary>
        /// Every command is an expression-bodied property, so each read of the property creates a
        /// new AsyncRelayCommand instance.
        /// </summary>
        public ICommand AddressCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                await this.OpenUrlService.TryOpenMapAsync(this.LocationAddress, this.LocationNameForMap);
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });

        /// <summary>
        /// Asks for the edit scope, opens the edit page and awaits its result. If anything changed,
        /// it records the action and reloads from the entry chosen by
        /// result.GetOldestInsertedOrUpdatedData, which may be a different appointment than the one
        /// shown before.
        /// </summary>
        public ICommand ModifyCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                EditAppointmentParameters? parameters = await this.AskEditParametersAsync();
                if (parameters == null)
                {
                    return;
                }

                var page = new EditAppointmentPage(parameters.EditMode, parameters.AppointmentType, parameters.AppointmentId, parameters.StartDate);
                var result = await this.NavigationService.PushWithResultAsync<EditAppointmentResult>(page, true);

                // Unchanged leaves both the page and ContentActionExResult untouched.
                if (result.ActionPerformed != ContentActionExEnum.Unchanged)
                {
                    this.ContentActionExResult = result.ActionPerformed;

                    var oldestInsertedOrUpdatedData = result.GetOldestInsertedOrUpdatedData();
                    await this.InitializeAsync(oldestInsertedOrUpdatedData.AppointmentType, oldestInsertedOrUpdatedData.AppointmentId, oldestInsertedOrUpdatedData.StartDateTime);
                }
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });


        /// <summary>
        /// Pops this page with animation. CreateMultipleIndividualAppointmentsCommand also uses it
        /// to close the page.
        /// </summary>
        public ICommand CloseCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                await this.NavigationService.PopAsync(true);
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });

        /// <summary>
        /// Requires a connection and asks for a reason, which the dialog requires. It sends the
        /// cancel request for this occurrence and shows the server's message if the request fails.
        /// On success it marks the result Updated and reloads from the type, id and date in the
        /// response rather than from the current appointment.
        /// </summary>
        public ICommand CancelCourseCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                if(! await this.AssertOnlineAsync())
                {
                    return;
                }

                PopupOkCancelWithControlsViewModel viewModel = PopupOkCancelWithControlsViewModel.BuildWithInput(Resources_Strings.PopupCancelCourse_Title,
                    Resources_Strings.PopupCancelCourse_Message,
                    ResourceHelper.GetImageSource("delete.png"),
                    Resources_Strings.PopupCancelCourse_Reason,
                    Resources_Strings.PopupCancelCourse_ReasonPlaceholder,
                    inputIsRequired: true,
                    inputKeyboard: Keyboard.Default,
                    okText: Resources_Strings.Generic_Confirm,
                    okButtonStyle: ButtonStyleEnum.Normal);

                OKCancelEnum result = await this.DialogService.ShowModalOkCancelWithControlsAsync(viewModel);

                if (result != OKCancelEnum.OK)
                {
                    return;
                }

                CancelAppointmentRequest request = new CancelAppointmentRequest
                {
                    InstanceDate = this.InstanceDate,
                    AppointmentType = this.Appointment!.AppointmentType,
                    AppointmentId = this.Appointment.Id,
                    CancelationMessage = string.IsNullOrWhiteSpace(viewModel.Input.Value) ? null : viewModel.Input.Value
                };

                ResultDto<AppointmentInfoDto> response = await this.ReservationService.CancelAppointmentOnlineAsync(request);

                if (!response.Succeeded)
                {
                    await this.DialogService.ShowModalOkAsync(Resources_Strings.Appointment_Error_CancelReservation, response.Message, imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                ContentActionExResult = ContentActionExEnum.Updated;

                // Reload the schedule with the regular appointment.
                await InitializeAsync(response.Data.AppointmentType, response.Data.AppointmentId, response.Data.InstanceDate);
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });

        /// <summary>
        /// Requires a connection and a confirmation, then sends only the appointment id. On success
        /// it reloads the same appointment, passing its StartDate rather than InstanceDate as the
        /// occurrence date.
        /// </summary>
        public ICommand UncancelCourseCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                if (!await this.AssertOnlineAsync())
                {
                    return;
                }

                OKCancelEnum result = await this.DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Appointment_UncancelCourse_Title,
                    Resources_Strings.Appointment_UncancelCourse_Message,
                    okText: Resources_Strings.Appointment_UncancelCourseOkText,
                    imageSource: ResourceHelper.GetImageSource("archive_undo.png"));

                if (result != OKCancelEnum.OK)
                {
                    return;
                }

                UncancelAppointmentRequest request = new UncancelAppointmentRequest
                {
                    RegularAppointmentId = this.Appointment!.Id
                };

                var response = await this.ReservationService.UncancelAppointmentOnlineAsync(request);

                if (! response.Succeeded)
                {
                    await this.DialogService.ShowModalOkAsync(Resources_Strings.Appointment_Error_UncancelReservation, response.Message, imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                ContentActionExResult = ContentActionExEnum.Updated;

                // Reload the schedule with the (un)cancelled appointment.
                await InitializeAsync(this.Appointment.AppointmentType, this.Appointment.Id, this.Appointment.StartDate);
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });

        /// <summary>
        /// IsBusy covers the whole flow, including the time spent on the edit page, and the finally
        /// block resets it. No null check is needed because AskDuplicateParametersAsync always
        /// returns parameters.
        /// </summary>
        public ICommand DuplicateCommand => new AsyncRelayCommand(async () =>
        {
            IsBusy = true;
            try
            {
                if (!await this.AssertOnlineAsync())
                {
                    return;
                }

                EditAppointmentParameters parameters = await AskDuplicateParametersAsync();

                var page = new EditAppointmentPage(parameters.EditMode, parameters.AppointmentType, parameters.AppointmentId, parameters.StartDate);
                var result = await this.NavigationService.PushWithResultAsync<EditAppointmentResult>(page, true);

                if (result.ActionPerformed != ContentActionExEnum.Unchanged)
                {
                    this.ContentActionExResult = result.ActionPerformed;

                    var oldestInsertedOrUpdatedData = result.GetOldestInsertedOrUpdatedData();
                    await this.InitializeAsync(oldestInsertedOrUpdatedData.AppointmentType, oldestInsertedOrUpdatedData.AppointmentId, oldestInsertedOrUpdatedData.StartDateTime);
                }
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
            finally
            {
                IsBusy = false;
            }
        });

        /// <summary>
        /// Allowed only for regular appointments; any other type throws before the online check is
        /// made. When the follow-up page returns OK, this page is closed without setting
        /// ContentActionExResult.
        /// </summary>
        public ICommand CreateMultipleIndividualAppointmentsCommand => new AsyncRelayCommand(async () =>
        {
            IsBusy = true;

            try
            {
                if (this.Appointment!.AppointmentType != AppointmentTypeEnum.Regular)
                {
                    throw new ArgumentException("Appointment should be a regular appointment to create next courses of an individual course");
                }

                if (!await this.AssertOnlineAsync())
                {
                    return;
                }

                var page = new CreateMultipleIndividualAppointmentsPage(this.Appointment.Id);
                var result = await this.NavigationService.PushWithResultAsync<OKCancelEnum>(page, true);

                if (result == OKCancelEnum.OK)
                {
                    CommandHelper.Execute(this.CloseCommand);
                }
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
            finally
            {
                IsBusy = false;
            }
        });


        /// <summary>
        /// Requires a connection and lets the user choose the deletion scope; a null request means
        /// the user cancelled. If the server refuses, its message is shown. On success the result
        /// is marked Deleted and the page is popped, because there is nothing left to show.
        /// </summary>
        public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                if (!await this.AssertOnlineAsync())
                {
                    return;
                }

                // Ask which item to delete
                DeleteAppointmentRequest request = await AskDeleteAppointmentRequestAsync();
                if (request == null)
                {
                    return;
                }

                ResultDto response = await ReservationService.DeleteAppointmentOnlineAsync(request);

                if (!response.Succeeded)
                {
                    await this.DialogService.ShowModalOkAsync(Resources_Strings.Error_CannotDeleteTitle, response.Message, imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                ContentActionExResult = ContentActionExEnum.Deleted;
                await this.NavigationService.PopAsync(true);
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        });

        /// <summary>
        /// With a series, the user picks between deleting the series or one occurrence. Without a
        /// series, an OK/Cancel confirmation means Regular. Returns null when the user backs out.
        /// The target id comes from GetAppointmentDataAsync. InstanceDate is sent only for a
        /// Regular deletion; deleting the series sends null. For example, a loaded instance of
        /// series S with the series button chosen gives S.Id, type Recurring and no date.
        /// </summary>
        private async Task<DeleteAppointmentRequest> AskDeleteAppointmentRequestAsync()
        {
            AppointmentTypeEnum? result = null;
            if (this.IsRecurringAppointmentAvailable)
            {
                {
                    object resultObject = await this.DialogService.ShowModalMultipleButtonsAsync(Resources_Strings.Appointment_ConfirmDeleteTitle, Resources_Strings.Appointment_ConfirmDeleteMessage + Environment.NewLine + Environment.NewLine + string.Format(Resources_Strings.Appointment_PopupDelete_TextFormat, this.InstanceDate.ToDateTimeHourMinuteString()), new List<PopupButtonViewModel>
                    {
                        new PopupButtonViewModel(Resources_Strings.Appointment_PopupDelete_RecurringButtonText,  AppointmentTypeEnum.Recurring),
                        new PopupButtonViewModel(Resources_Strings.Appointment_PopupDelete_RegularButtonText, AppointmentTypeEnum.Regular,  Domain.Enum.ButtonStyleEnum.Normal)
                    }, ResourceHelper.GetImageSource("delete.png"));

                    // A dismissed dialog casts to null, which ends in a null request below.
                    result = (AppointmentTypeEnum?)resultObject;
                }
            }
            else
            {
                OKCancelEnum modalOkCancelResult = await this.DialogService.ShowModalOkCancelAsync(Resources_Strings.Appointment_ConfirmDeleteTitle, Resources_Strings.Appointment_ConfirmDeleteMessage, imageSource: ResourceHelper.GetImageSource("delete.png"), okText: Resources_Strings.Generic_Delete);
                if (modalOkCancelResult == OKCancelEnum.OK)
                {
                    result = AppointmentTypeEnum.Regular;
                }
            }

            if (result == null)
            {
                return null;
            }

            // Find appointment id
            (Guid appointmentId, DateTime _) = await GetAppointmentDataAsync(result.Value);
            DeleteAppointmentRequest request = new DeleteAppointmentRequest
            {
                AppointmentId = appointmentId,
                AppointmentType = result.Value,
                InstanceDate = result.Value == AppointmentTypeEnum.Recurring ? null : InstanceDate,
            };

            return request;
        }

        /// <summary>
        /// Callback given to both reservation child view models. A null argument is ignored, and a
        /// locked reservation shows the premium dialog instead of opening the client. Otherwise it
        /// opens the client page and, if the client changed, refreshes only the reservations, not
        /// the whole appointment.
        /// </summary>
        public async Task OnReservationClientClicked(ScheduleReservationViewModel reservationVm)
        {
            try
            {
                if (reservationVm == null)
                {
                    return;
                }

                if (reservationVm.IsLocked)
                {
                    await PremiumService.ShowDialogLockedClientFeature();
                    return;
                }


                // Update contact infos.
                var page = new ClientPage(reservationVm.ClientId);
                var result = await this.NavigationService.PushWithResultAsync<ContentActionEnum>(page, true);

                if (result != ContentActionEnum.Unchanged)
                {
                    await this.InitializeReservationsAsync();
                }
            }
            catch (Exception exception)
            {
                await this.ExceptionService.HandleExceptionAsync(exception);
                return;
            }
        }
    }
}
