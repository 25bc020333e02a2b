/*
 * Drives a scheduler page by loading appointments and closures for a window around the displayed
 * month and exposing commands to move, switch view, create and manage entries. InitializeAsync and
 * every reload go through ReloadVisibleAppointmentsAsync and LoadAppointmentsAsync to the static
 * BuildAppointmentsAsync, which merges service data into one sorted list. Moves only reload when
 * the target date leaves the window held in loadedStartDate and loadedEndDate, and then send a
 * message so the view scrolls. Pages opened from here return a result, and the list reloads only
 * when that result reports a change. IsBusy is shared between reloads and taps.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Preference;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Appointments.Detail;
using Lanrobex.App.Views.Closures.List;
using Lanrobex.App.Views.Planning.InsertUpdate;
using Lanrobex.App.Views.Reservations.InsertUpdate.ForIndividualAppointment;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Domain.Filters.Reservation;
using Syncfusion.Maui.Scheduler;
using PlanningListViews = Lanrobex.App.Views.Planning.List;

namespace Lanrobex.App.ViewModels.Planning.List
{
    /// <summary>
    /// View model of the PlanningPage: the appointments and closures around the displayed date, the moves in the
    /// calendar, and the creation menu.
    /// </summary>
    public class PlanningViewModel : ViewModelBase
    {
        /// <summary>
        /// Replaced as a whole on each load rather than edited item by item.
        /// </summary>
        private ObservableCollection<ScheduleAppointmentViewModel> appointments = [];
        /// <summary>
        /// Starts from the saved preference, which SwitchScheduleViewCommand writes back.
        /// </summary>
        private SchedulerView scheduleView = PlanningPreferences.PreferedSchedulerView;
        private DateTime displayDate = DateTime.Today;
        private DateTime? selectedDate = DateTime.Today;
        private DateTime pickerSelectedDate = DateTime.Today;
        /// <summary>
        /// Bounds of the loaded window, with the end exclusive. Both are DateTime.MinValue until
        /// the first load, so the range check in MoveToDateAsync then always forces a reload.
        /// </summary>
        private DateTime loadedStartDate;
        private DateTime loadedEndDate;

        public PlanningViewModel()
        {
            // StartHour and EndHour read preferences and have no setters, so this message is the
            // only thing that tells bindings to read them again.
            WeakReferenceMessenger.Default.Register<PlanningConfigurationChanged>(this, (sender, message) =>
            {
                OnPropertyChanged(nameof(StartHour));
                OnPropertyChanged(nameof(EndHour));
            });
        }

        public string Title => Resources_Strings.Planning_Title;

        /// <summary>
        /// Token of the ripple animation played on the planning after a move.
        /// </summary>
        public MessageToken ExecuteRipplePlanningMessageToken { get; } = new MessageToken();

        public ObservableCollection<ScheduleAppointmentViewModel> Appointments
        {
            get => appointments;
            set => SetProperty(ref appointments, value);
        }

        public SchedulerView ScheduleView
        {
            get => scheduleView;
            set => SetProperty(ref scheduleView, value);
        }

        public DateTime DisplayDate
        {
            get => displayDate;
            set => SetProperty(ref displayDate, value);
        }

        public DateTime? SelectedDate
        {
            get => selectedDate;
            set => SetProperty(ref selectedDate, value);
        }

        public DateTime PickerSelectedDate
        {
            get => pickerSelectedDate;
            set => SetProperty(ref pickerSelectedDate, value);
        }

        /// <summary>
        /// Read from preferences on each get, and may be fractional because it is passed as hours
        /// to AddHours.
        /// </summary>
        public double StartHour => PlanningPreferences.StartHour;

        public double EndHour => PlanningPreferences.EndHour;

        #region Loading

        /// <summary>
        /// The finally marks the view model as initialized even if the reload throws.
        /// </summary>
        public async Task InitializeAsync()
        {
            try
            {
                await ReloadVisibleAppointmentsAsync();
            }
            finally
            {
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Exceptions go to ExceptionService and are not rethrown, so callers such as
        /// MoveToDateAsync carry on after a failed load.
        /// </summary>
        public async Task ReloadVisibleAppointmentsAsync()
        {
            IsBusy = true;
            try
            {
                await LoadAppointmentsAsync(DisplayDate);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Loads the month of <paramref name="date"/> with the weeks around it, so that every view (day, week, month) shows full data.
        /// </summary>
        private async Task LoadAppointmentsAsync(DateTime date)
        {
            // For a 31-day month the window runs from 7 days before the 1st to 7 days after the
            // 1st of the next month, which is 45 days, so edge weeks in week or month view have
            // data.
            var firstDayOfMonth = new DateTime(date.Year, date.Month, 1);
            loadedStartDate = firstDayOfMonth.AddDays(-7);
            loadedEndDate = firstDayOfMonth.AddMonths(1).AddDays(7);

            // BuildAppointmentsAsync is static, so the tap commands that need this instance for
            // navigation are attached afterwards.
            var scheduleAppointments = await BuildAppointmentsAsync(loadedStartDate, loadedEndDate);
            foreach (var scheduleAppointment in scheduleAppointments)
            {
                scheduleAppointment.TappedCommand = CreateTappedCommand(scheduleAppointment);
            }

            // A new collection raises one property change instead of one notification per item.
            Appointments = new ObservableCollection<ScheduleAppointmentViewModel>(scheduleAppointments);
        }

        /// <summary>
        /// The appointments (with their reservation counts) and the closures between two dates. The occurrences of a
        /// recurring appointment during a closure are left out unless a reservation was made on them.
        /// </summary>
        public static async Task<List<ScheduleAppointmentViewModel>> BuildAppointmentsAsync(DateTime startDate, DateTime endDate)
        {
            // A static method cannot use the instance's services, so it resolves them from the
            // container.
            var reservationService = IoC.Resolve<IReservationService>();
            var organisationDataService = IoC.Resolve<IOrganisationDataService>();
            var referenceDataService = IoC.Resolve<IReferenceDataService>();

            var appointments = await reservationService.CalculateAllAppointmentsAsync(startDate, endDate);
            // Keeps every closure that overlaps the window: it must end after the start and start
            // before the end.
            var closures = await organisationDataService.GetAllClosuresAsync(new ClosureFilter
            {
                IncludeDeleted = false,
                MinEndDate = startDate,
                MaxStartDate = endDate
            });

            var regularAppointments = appointments.Where(appointment => appointment.AppointmentType == AppointmentTypeEnum.Regular).ToList();
            // Skips the count query when there is no regular appointment to count.
            var reservationCounts = regularAppointments.Count == 0
                ? []
                : await reservationService.GetReservationCountGroupedByRegularAppointmentIdsAsync(new ReservationFilter
                {
                    IncludeDeleted = false,
                    IsCanceled = false,
                    RegularAppointmentIds = regularAppointments.Select(appointment => appointment.Id).ToList()
                });

            var items = new List<ScheduleAppointmentViewModel>();
            foreach (var appointment in appointments)
            {
                var color = reservationService.ToScheduleColor(appointment.ScheduleColorHex);
                // A recurring appointment is shown with a count of 0. Its regular instances, found
                // by RecurringAppointmentId, and their counts are passed on so the service can
                // pick the closure dates to exclude.
                if (appointment.AppointmentType == AppointmentTypeEnum.Recurring)
                {
                    var instances = regularAppointments.Where(regular => regular.RecurringAppointmentId == appointment.Id).ToList();
                    var exceptionDates = reservationService.GetRecurringAppointmentExceptionDatesForClosurePeriods(appointment, instances, reservationCounts, closures, startDate, endDate);
                    items.Add(new ScheduleAppointmentViewModel(appointment, color, 0, exceptionDates));
                }
                else
                {
                    // Any non-recurring appointment takes its count by Id, and 0 when no row
                    // matches.
                    var reservationCount = reservationCounts.FirstOrDefault(count => count.Id == appointment.Id)?.Count ?? 0;
                    items.Add(new ScheduleAppointmentViewModel(appointment, color, reservationCount, null));
                }
            }

            foreach (var closure in closures)
            {
                // Looked up one closure at a time. A reason that is not found gives a null label.
                var closureReason = await referenceDataService.FindClosureReasonAsync(closure.ClosureReasonId);
                items.Add(new ScheduleAppointmentViewModel(closure, closureReason?.GetLabel()));
            }

            // Appointments and closures are interleaved by start time.
            return items.OrderBy(item => item.StartTime).ToList();
        }

        /// <summary>
        /// The parameter is the date of the tapped occurrence. While IsBusy is set, taps are
        /// dropped so that two pages cannot open at once.
        /// </summary>
        private ICommand CreateTappedCommand(ScheduleAppointmentViewModel scheduleAppointment) => new AsyncRelayCommand<DateTime>(async instanceDate =>
        {
            if (IsBusy)
                return;

            IsBusy = true;
            try
            {
                // The item holds either an appointment or a closure, and TryPickT0 returns the
                // closure through the second out value when it is not an appointment.
                if (scheduleAppointment.AppointmentOrClosure.TryPickT0(out var appointment, out var closure))
                {
                    var appointmentPage = new AppointmentPage(appointment.AppointmentType, appointment.Id, instanceDate);
                    if (await NavigationService.PushWithResultAsync<ContentActionExEnum>(appointmentPage) != ContentActionExEnum.Unchanged)
                    {
                        // Calls LoadAppointmentsAsync directly. ReloadVisibleAppointmentsAsync
                        // would clear IsBusy in its own finally while this command still runs.
                        await LoadAppointmentsAsync(DisplayDate);
                    }
                }
                else
                {
                    var closureListPage = new ClosureListPage(closure.Id);
                    // Opens the closure list on the tapped closure and reloads only when it
                    // reports Changed.
                    if (await NavigationService.PushWithResultAsync<ChangedEnum>(closureListPage) == ChangedEnum.Changed)
                    {
                        await LoadAppointmentsAsync(DisplayDate);
                    }
                }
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

        #region Moves

        /// <summary>
        /// The property body builds a new command on each read.
        /// </summary>
        public ICommand MoveCommand => new AsyncRelayCommand<DateTime>(async date =>
        {
            try
            {
                await MoveToDateAsync(date, true);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand NavigateTodayCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                await MoveToDateAsync(DateTime.Today, true);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// DisplayDate is set before the range check because ReloadVisibleAppointmentsAsync loads
        /// around DisplayDate.
        /// </summary>
        private async Task MoveToDateAsync(DateTime date, bool showRippleAnimation)
        {
            DisplayDate = date;
            SelectedDate = date;

            // A date equal to loadedEndDate counts as outside, because that bound is exclusive.
            if (date < loadedStartDate || date >= loadedEndDate)
            {
                await ReloadVisibleAppointmentsAsync();
            }

            // Sent after any reload has finished, under this view model's MessageToken, so the
            // view scrolls to the date and can play the ripple.
            WeakReferenceMessenger.Default.Send(new PlanningMoveToDateRequested(new PlanningMoveToDateParameter
            {
                MoveToDate = date,
                ShowRippleAnimation = showRippleAnimation
            }), MessageToken);
        }

        public ICommand SwitchScheduleViewCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The dialog returns the value of the pressed button.
                var result = await DialogService.ShowModalMultipleButtonsAsync(Resources_Strings.Planning_SwitchScheduleViewTitle, Resources_Strings.Planning_SwitchScheduleViewText,
                [
                    new PopupButtonViewModel(Resources_Strings.Planning_ScheduleViewType_Day, SchedulerView.Day),
                    new PopupButtonViewModel(Resources_Strings.Planning_ScheduleViewType_Week, SchedulerView.Week),
                    new PopupButtonViewModel(Resources_Strings.Planning_ScheduleViewType_Month, SchedulerView.Month),
                    new PopupButtonViewModel(Resources_Strings.Planning_ScheduleViewType_Agenda, SchedulerView.Agenda),
                ]);

                // Any result that is not a SchedulerView leaves the view unchanged.
                if (result is SchedulerView schedulerView)
                {
                    ScheduleView = schedulerView;
                    // Saved so the next instance starts in this view through the field
                    // initializer.
                    PlanningPreferences.PreferedSchedulerView = schedulerView;
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        #endregion

        #region Creation and other pages

        public ICommand ShowMenuCreateCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // The popup gets both creation commands and runs whichever one is chosen.
                await NavigationService.PushPopupAsync(new PlanningListViews.MenuCreatePopupPage(CreateIndividualAppointmentCommand, CreateGroupAppointmentCommand));
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        private DateTime GetCreationStartDate()
        {
            // A selected date with a time of day is used as it is, and a null selection falls back
            // to today.
            var date = SelectedDate ?? DateTime.Today;
            // Today the next hour (ending before midnight), another day the planning's first hour
            return date.TimeOfDay != TimeSpan.Zero ? date : date.Date.AddHours(date.Date == DateTime.Today ? Math.Min(Math.Max(StartHour, DateTime.Now.Hour + 1), 22) : StartHour);
        }

        public ICommand CreateIndividualAppointmentCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var page = new CreateReservationAndIndividualAppointmentPage(GetCreationStartDate());
                var result = await NavigationService.PushWithResultAsync<Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment.CreateIndividualAppointmentResult>(page);
                // The result may be null, and only OK triggers a reload.
                if (result?.OkCancel == OKCancelEnum.OK)
                {
                    await ReloadVisibleAppointmentsAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand CreateGroupAppointmentCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var page = new EditAppointmentPage(AppointmentEditModeEnum.CreateNewAppointment, null, null, GetCreationStartDate());
                var result = await NavigationService.PushWithResultAsync<EditAppointmentResult>(page);
                // A null result or an Unchanged action means nothing was saved.
                if (result != null && result.ActionPerformed != ContentActionExEnum.Unchanged)
                {
                    // Moves to the earliest saved start. The reload afterwards runs even when the
                    // move already reloaded, because a date inside the loaded window would
                    // otherwise not show the new data.
                    await MoveToDateAsync(result.GetOldestInsertedOrUpdatedData().StartDateTime, true);
                    await ReloadVisibleAppointmentsAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand ManageClosuresCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Passes null rather than a closure id, unlike the tap on a closure, and reloads
                // only on Changed.
                if (await NavigationService.PushWithResultAsync<ChangedEnum>(new ClosureListPage(null)) == ChangedEnum.Changed)
                {
                    await ReloadVisibleAppointmentsAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand PlanningConfigurationCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // No result is awaited here. Hour changes reach this view model only through the
                // PlanningConfigurationChanged message.
                await NavigationService.PushAsync(new PlanningListViews.PlanningConfigurationPage());
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand GoToUrlOrganisationConnectionPageCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Nothing is reloaded after this call, unlike the other page commands.
                await NavigationOnWebService.GoToOrganisationConnectionWithAutoLogin();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        #endregion
    }
}
