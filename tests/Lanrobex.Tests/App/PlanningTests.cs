/*
 * Exercises the planning screens end to end through their view models: group and individual
 * appointments, weekly series and their single occurrences, reservations paid from membership
 * units, closures with their messaging, and the planning settings. A command that opens a page or
 * popup is started without awaiting. The test waits for the view model, acts on it, then awaits
 * the command's task through EndAsync, so a stuck flow fails with the app's location. State is
 * checked in the session's store per organisation, and a day's content through a month agenda
 * built from the planning's loaded appointments.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Appointments.Detail;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.Views.Planning.InsertUpdate;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Database.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Responses.Client;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.ViewModels.Settings.ClosureMessage;
using Lanrobex.App.ViewModels.Shared.Messaging;
using Lanrobex.App.ViewModels.Shared.SelectableDateTimeRange;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.App.ViewModels.Notes.Detail;
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;
using Lanrobex.App.Services.Preference;
using CommunityToolkit.Maui.Alerts;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Tutorial;
using Lanrobex.App.Views;
using Lanrobex.Application.Responses;
using Mopups.Services;
using Syncfusion.Maui.Scheduler;
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class PlanningTests
{
    /// <summary>
    /// Tomorrow at 10:00, so created appointments lie in the future; Start.AddDays(7) is the same
    /// weekday a week later, where a weekly series repeats.
    /// </summary>
    private static readonly DateTime Start = DateTime.Today.AddDays(1).AddHours(10);

    // Runs a command opening a page: the page's view model once ready, and the command's task
    private static async Task<(T ViewModel, Task Done)> OpenAsync<T>(ICommand command, object parameter = null, Func<T, bool> ready = null) where T : ViewModelBase
    {
        // The command stays running while its page is open, so it is not awaited here but returned
        // for the caller to await after leaving the page.
        var done = AppSession.RunAsync(command, parameter);
        var viewModel = await AppSession.WaitForPageAsync<T>();
        // Ready means the given predicate (IsInitialized by default) or the command having ended
        // already, so a page that closes at once does not hold the wait.
        await AppStart.WaitForAsync(() => (ready ?? (o => o.IsInitialized))(viewModel) || done.IsCompleted, 10);
        return (viewModel, done);
    }

    // Waits for a command's task, failing with where the app stands if it does not end
    private static async Task EndAsync(Task task)
    {
        // Races the task against a 20-second delay; on a timeout the message gives the current
        // route and the topmost popup, and the task is left running.
        if (await Task.WhenAny(task, Task.Delay(20000)) != task)
            throw new Xunit.Sdk.XunitException($"Still running at {AppStart.Location}, popup {MopupService.Instance.PopupStack.LastOrDefault()}");
        // Awaiting the finished task rethrows any exception it ended with.
        await task;
    }

    /// <summary>
    /// Alive rows of one type for the session's organisation, read from the session's store.
    /// </summary>
    private static List<T> Rows<T>(AppSession session) where T : BaseDto => session.Store.Alive<T>(session.OrganisationId);

    /// <summary>
    /// Looks a row up by id; the closure test reads IsDeleted through it, so deleted rows are found
    /// too.
    /// </summary>
    private static T Row<T>(AppSession session, Guid id) => session.Store.Find<T>(session.OrganisationId, id);

    private static Task BackAsync() => IoC.Resolve<INavigationService>().PopAsync();

    private static async Task<EditAppointmentViewModel> EditPageAsync()
    {
        var edit = await AppSession.WaitForPageAsync<EditAppointmentViewModel>();
        await AppStart.WaitForAsync(() => edit.IsInitialized);
        return edit;
    }

    /// <summary>
    /// A first login shows a tutorial popup, which is looked for with a wait of 5 and closed if it
    /// appears, so every call pays that wait when no popup comes.
    /// </summary>
    private static async Task<PlanningViewModel> PlanningAsync()
    {
        var planning = await AppSession.WaitForPageAsync<PlanningViewModel>();
        await AppStart.WaitForAsync(() => planning.IsInitialized);
        // The tutorial shown on a first login: closed
        if (await AppStart.WaitForAsync(() => AppSession.Popup<PopupTutorialPageViewModel>() != null, 5))
            await AppSession.RunAsync(AppSession.Popup<PopupTutorialPageViewModel>().CloseCommand);
        return planning;
    }

    // From the planning: a group appointment at Start, weekly when asked
    private static async Task CreateGroupAppointmentAsync(PlanningViewModel planning, string name, bool weekly)
    {
        // The selected date becomes the start of the appointment the command creates.
        planning.SelectedDate = Start;
        var (edit, done) = await OpenAsync<EditAppointmentViewModel>(planning.CreateGroupAppointmentCommand);
        // A name and at least one checked activity are both required to save, as the last test
        // shows.
        edit.NameColorViewModel.Name.Value = name;
        edit.CostActivities[0].IsChecked = true;
        if (weekly)
            await RepeatWeeklyAsync(edit.RepetitionViewModel.ModifyRepeatCommand);
        // Saving closes the edit page, which ends the create command awaited next.
        await EndAsync(AppSession.RunAsync(edit.SaveCommand));
        await EndAsync(done);
    }

    // Runs a command opening the repetition popup, answered "each week"
    private static async Task RepeatWeeklyAsync(ICommand command, object parameter = null)
    {
        // The opening command runs until the popup closes, so it is awaited only after the popup
        // is answered.
        var repeating = AppSession.RunAsync(command, parameter);
        // The popup must be initialized so its periodicity list is filled before the weekly entry
        // is picked.
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupEditRepetitionViewModel>()?.IsInitialized == true, 10);
        var repetition = AppSession.Popup<PopupEditRepetitionViewModel>();
        repetition.IsRepeated = true;
        repetition.SelectedPeriodicity = repetition.Periodicities.First(o => o.Value == PeriodicityEnum.EachWeek);
        await AppSession.AnswerPopupAsync();
        await EndAsync(repeating);
    }

    /// <summary>
    /// Builds a fresh month agenda from the planning's loaded appointments for one date and returns
    /// the names it shows, without moving the planning.
    /// </summary>
    private static async Task<List<string>> AgendaAsync(PlanningViewModel planning, DateTime date)
    {
        var agenda = new MonthAgendaViewModel();
        await agenda.InitializeAsync(planning.Appointments, date);
        return agenda.Appointments.Select(o => o.Name).ToList();
    }

    // A weekly group appointment shows on next week's day, not on a deleted occurrence; moves and views.
    [Fact]
    public async Task WeeklyAppointment_ShowsNextWeek_NotOnTheDeletedOccurrence()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();

        await CreateGroupAppointmentAsync(planning, "Agility", weekly: true);

        // The weekly choice yields one recurring row with a weekly recurrence rule and one
        // activity row for it.
        var recurring = Assert.Single(Rows<RecurringAppointmentDto>(session));
        Assert.Contains("FREQ=WEEKLY", recurring.RecurrenceRule);
        Assert.Single(Rows<RecurringAppointmentActivityDto>(session));
        // The series shows on next week's same weekday but not on the day after.
        Assert.Contains("Agility", await AgendaAsync(planning, Start.AddDays(7)));
        Assert.DoesNotContain("Agility", await AgendaAsync(planning, Start.AddDays(8)));

        var item = planning.Appointments.Single(o => o.Name == "Agility");
        // The tap's parameter is the occurrence date, so the detail opens on next week's
        // occurrence.
        var (detail, done) = await OpenAsync<AppointmentViewModel>(item.TappedCommand, Start.AddDays(7));
        Assert.Equal("Agility", detail.Name);
        var deleting = AppSession.RunAsync(detail.DeleteCommand);
        // The regular button deletes only this occurrence, stored as one exception on its date
        // while the series stays.
        await AppSession.AnswerPopupAsync(Resources_Strings.Appointment_PopupDelete_RegularButtonText);
        await EndAsync(deleting);
        await EndAsync(done);

        Assert.Equal(Start.AddDays(7).Date, Assert.Single(Rows<RecurringAppointmentExceptionDto>(session)).ExceptionDate);
        Assert.DoesNotContain("Agility", await AgendaAsync(planning, Start.AddDays(7)));
        Assert.Contains("Agility", await AgendaAsync(planning, Start.AddDays(14)));

        // Moving two months ahead reloads the appointments, and the weekly series must still be
        // among them.
        await AppSession.RunAsync(planning.MoveCommand, Start.AddMonths(2));
        Assert.Contains(planning.Appointments, o => o.Name == "Agility");
        await AppSession.RunAsync(planning.NavigateTodayCommand);
        Assert.Equal(DateTime.Today, planning.DisplayDate);
        // Switching the view asks for a view type in a popup, answered with the month view's
        // label.
        var switching = AppSession.RunAsync(planning.SwitchScheduleViewCommand);
        await AppSession.AnswerPopupAsync(Resources_Strings.Planning_ScheduleViewType_Month);
        await EndAsync(switching);
        Assert.Equal(SchedulerView.Month, planning.ScheduleView);
    }

    // Modifying one occurrence leaves the series; cancel and uncancel it; modify and duplicate the series.
    [Fact]
    public async Task ModifyingOneOccurrence_LeavesTheSeries_CancelUncancel_Duplicate()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();
        await CreateGroupAppointmentAsync(planning, "Agility", weekly: true);
        var recurring = Rows<RecurringAppointmentDto>(session).Single();

        var (detail, done) = await OpenAsync<AppointmentViewModel>(planning.Appointments.Single(o => o.Name == "Agility").TappedCommand, Start.AddDays(7));
        Assert.Equal("Agility", detail.Name);
        // The regular button edits only this occurrence, so saving detaches it as a regular
        // appointment.
        var modifying = AppSession.RunAsync(detail.ModifyCommand);
        await AppSession.AnswerPopupAsync(Resources_Strings.Appointment_PopupModify_RegularButtonText);
        var edit = await EditPageAsync();
        edit.NameColorViewModel.Name.Value = "Agility moved";
        await EndAsync(AppSession.RunAsync(edit.SaveCommand));
        await EndAsync(modifying);

        var occurrence = Rows<RegularAppointmentDto>(session).Single();
        // The detached occurrence links to its series and to the date it replaces; the series
        // keeps its name, and the open detail shows the new one.
        Assert.Equal(("Agility moved", recurring.Id, Start.AddDays(7).Date), (occurrence.Name, occurrence.RecurringAppointmentId.Value, occurrence.RecurringAppointmentDate.Value));
        Assert.Equal("Agility", Row<RecurringAppointmentDto>(session, recurring.Id).Name);
        Assert.Equal("Agility moved", detail.Name);

        // Cancelling asks for a reason in a popup with an input; the cancel flag lands on the
        // detached occurrence's row and on the detail.
        var canceling = AppSession.RunAsync(detail.CancelCourseCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupOkCancelWithControlsViewModel>() != null, 10);
        AppSession.Popup<PopupOkCancelWithControlsViewModel>().Input.Value = "Rain";
        await AppSession.AnswerPopupAsync();
        await EndAsync(canceling);
        Assert.True(Row<RegularAppointmentDto>(session, occurrence.Id).IsCanceled);
        Assert.True(detail.IsCanceled);

        var uncanceling = AppSession.RunAsync(detail.UncancelCourseCommand);
        await AppSession.AnswerPopupAsync();
        await EndAsync(uncanceling);
        Assert.False(Row<RegularAppointmentDto>(session, occurrence.Id).IsCanceled);

        // The recurring button edits the whole series: its capacity of 6 is saved while the
        // detached occurrence keeps its own name.
        modifying = AppSession.RunAsync(detail.ModifyCommand);
        await AppSession.AnswerPopupAsync(Resources_Strings.Appointment_PopupModify_RecurringButtonText);
        edit = await EditPageAsync();
        edit.NameColorViewModel.Name.Value = "Agility";
        edit.MaxActiveClientCount = 6;
        await EndAsync(AppSession.RunAsync(edit.SaveCommand));
        await EndAsync(modifying);
        Assert.Equal(6, Row<RecurringAppointmentDto>(session, recurring.Id).MaxActiveClientCount);
        Assert.Equal("Agility moved", Row<RegularAppointmentDto>(session, occurrence.Id).Name);

        // Duplicating opens an edit page prefilled from the series, and saving it adds a second
        // series of the same name.
        var duplicating = AppSession.RunAsync(detail.DuplicateCommand);
        edit = await EditPageAsync();
        Assert.Equal("Agility", edit.NameColorViewModel.Name.Value);
        await EndAsync(AppSession.RunAsync(edit.SaveCommand));
        await EndAsync(duplicating);
        Assert.Equal(2, Rows<RecurringAppointmentDto>(session).Count(o => o.Name == "Agility"));

        await AppSession.RunAsync(detail.CloseCommand);
        await EndAsync(done);
        // On next week's day the detached occurrence stands in for the original series', so the
        // day shows it and the duplicate's occurrence, two names in all.
        Assert.Equal(["Agility", "Agility moved"], (await AgendaAsync(planning, Start.AddDays(7))).Order()); // the duplicate and the moved occurrence
    }

    // A one-off appointment made weekly is replaced by the series, not shown twice on its day.
    [Fact]
    public async Task OneOffAppointment_MadeWeekly_IsReplacedByTheSeries()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();
        await CreateGroupAppointmentAsync(planning, "Obedience", weekly: false);

        var (detail, done) = await OpenAsync<AppointmentViewModel>(planning.Appointments.Single(o => o.Name == "Obedience").TappedCommand, Start);
        var modifying = AppSession.RunAsync(detail.ModifyCommand);
        var edit = await EditPageAsync();
        // Switching repeat on with the answer true opens the repetition popup, which is answered
        // weekly.
        await RepeatWeeklyAsync(edit.RepetitionViewModel.IsRepeatedAnsweredCommand, true);
        await EndAsync(AppSession.RunAsync(edit.SaveCommand));
        await EndAsync(modifying);
        await AppSession.RunAsync(detail.CloseCommand);
        await EndAsync(done);

        // Once made weekly, the one-off row is gone and only the series remains.
        Assert.Equal("Obedience", Rows<RecurringAppointmentDto>(session).Single().Name);
        Assert.Empty(Rows<RegularAppointmentDto>(session));
        // The planning reloads after the change, and waiting for it keeps the agenda from reading
        // stale appointments.
        await AppStart.WaitForAsync(() => !planning.IsBusy);
        // On the original day the series' occurrence appears once, not beside the removed one-off.
        Assert.Equal(["Obedience"], await AgendaAsync(planning, Start));
        Assert.Equal(["Obedience"], await AgendaAsync(planning, Start.AddDays(7)));
    }

    // Booking a client spends a unit of the membership the server picks; messaging the participants; clearing the planning removes only
    // the appointments without reservations; cancelling the reservation gives the unit back.
    [Fact]
    public async Task Booking_SpendsAUnit_ClearingKeepsBookedAppointments_CancellingGivesTheUnitBack()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();
        await CreateGroupAppointmentAsync(planning, "Obedience", weekly: false);
        await CreateGroupAppointmentAsync(planning, "Agility", weekly: true);
        // Only the one-off has a regular activity row, the weekly appointment's being recurring,
        // so Single holds.
        var activityId = Rows<RegularAppointmentActivityDto>(session).Single().ActivityId;
        var membershipActivity = await CreateClientWithMembershipAsync(session, activityId, units: 5);

        var (detail, done) = await OpenAsync<AppointmentViewModel>(planning.Appointments.Single(o => o.Name == "Obedience").TappedCommand, Start);
        // The reservation wizard loads clients asynchronously; the single client, the one just
        // created, is picked.
        var (booking, booked) = await OpenAsync<CreateReservationViewModel>(detail.ReservationsGroupViewModel.AddReservationCommand);
        await AppStart.WaitForAsync(() => booking.SelectClientViewModel.ClientsViewModel.Clients.Count > 0, 10);
        var client = booking.SelectClientViewModel.ClientsViewModel.Clients.Single();
        await AppSession.RunAsync(booking.SelectClientViewModel.ClientClickedCommand, client);
        await AppSession.RunAsync(booking.GoToNextCommand);
        // After the client step, the new client's membership activity is already selected.
        Assert.Equal(membershipActivity.Id, booking.ReservationContentViewModel.SelectedMembershipActivityId);
        await AppSession.RunAsync(booking.GoToNextCommand);
        await EndAsync(booked);

        var reservation = Rows<ReservationDto>(session).Single();
        // The reservation costs one unit, taking the membership from 5 to 4.
        Assert.Equal((membershipActivity.Id, 1), (reservation.MembershipActivityId.Value, reservation.CostInUnit));
        Assert.Equal(4, Row<MembershipActivityDto>(session, membershipActivity.Id).RemainingUnitCount);
        // Checking the reservation makes its client the recipient; the message page lists the
        // email the helper built from the first name.
        detail.ReservationsGroupViewModel.Reservations.Single().IsChecked = true;
        var (message, _) = await OpenAsync<EditMessageViewModel>(detail.ReservationsGroupViewModel.SendMessageCommand);
        await AppStart.WaitForAsync(() => message.IsInitialized);
        Assert.Equal(["jane@example.com"], message.EmailRecipients);
        await BackAsync();

        await AppSession.RunAsync(detail.CloseCommand);
        await EndAsync(done);
        await AppSession.RunAsync(planning.PlanningConfigurationCommand);
        var configuration = await AppSession.WaitForPageAsync<PlanningConfigurationViewModel>();
        // Clearing asks for two confirmations, and both are answered.
        var clearing = AppSession.RunAsync(configuration.ClearPlanningCommand);
        await AppSession.AnswerPopupAsync();
        await AppSession.AnswerPopupAsync();
        await EndAsync(clearing);
        // The weekly series without reservations is removed, while the booked one-off stays.
        Assert.Empty(Rows<RecurringAppointmentDto>(session));
        Assert.Equal("Obedience", Rows<RegularAppointmentDto>(session).Single().Name);
        await AppSession.RunAsync(configuration.SaveCommand);

        // Saving the configuration reloads the planning; waiting keeps the next lookup off stale
        // appointments.
        await AppStart.WaitForAsync(() => !planning.IsBusy);
        (detail, done) = await OpenAsync<AppointmentViewModel>(planning.Appointments.Single(o => o.Name == "Obedience").TappedCommand, Start);
        detail.ReservationsGroupViewModel.Reservations.Single().IsChecked = true;
        var cancelling = AppSession.RunAsync(detail.ReservationsGroupViewModel.CancelReservationsCommand);
        await AppSession.AnswerPopupAsync();
        await EndAsync(cancelling);
        Assert.True(Row<ReservationDto>(session, reservation.Id).IsCanceled);
        // Cancelling gives the unit back (4 + 1 = 5), both in the store and in the local database
        // read through the DAO.
        Assert.Equal(5, Row<MembershipActivityDto>(session, membershipActivity.Id).RemainingUnitCount);
        Assert.Equal(5, (await new MembershipActivityDao().FindAsync(membershipActivity.Id)).RemainingUnitCount);
    }

    // A client with a membership of units of an activity, saved (and pushed) as the client's page does
    private static async Task<MembershipActivityEntity> CreateClientWithMembershipAsync(AppSession session, Guid activityId, int units, string firstName = "Jane", DateTime? endDate = null, bool isEnabled = true)
    {
        // The three entities are flagged as pending inserts and saved together as the client page
        // does; by default the membership runs from yesterday to two months ahead, so it is
        // ongoing.
        var now = DateTimeOffset.UtcNow;
        // The email is built from the lowered first name, which the messaging assertions expect.
        var client = new ClientEntity { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, FirstName = firstName, LastName = "Doe", Email = $"{firstName.ToLowerInvariant()}@example.com", IsEnabled = isEnabled, CreationDate = now, HasPendingInsert = true };
        var membership = new MembershipEntity { Id = Guid.NewGuid(), ClientId = client.Id, Name = "Pack", StartDate = DateTime.Today.AddDays(-1), EndDate = endDate ?? DateTime.Today.AddMonths(2), IsEnabled = true, CreationDate = now, HasPendingInsert = true };
        var membershipActivity = new MembershipActivityEntity { Id = Guid.NewGuid(), MembershipId = membership.Id, ActivityId = activityId, InitialUnitCount = units, RemainingUnitCount = units, IsEnabled = true, CreationDate = now, HasPendingInsert = true };
        await IoC.Resolve<IClientService>().SaveAsync(new ClientChange(client), null, new MembershipChange { Memberships = [membership], MembershipActivities = [membershipActivity] });
        // A store row for the membership activity shows the save was pushed.
        Assert.NotNull(Row<MembershipActivityDto>(session, membershipActivity.Id));
        return membershipActivity;
    }

    // The reason's message template, a closure in three steps over a weekly appointment (its occurrence
    // without reservation is hidden, no appointment can start in it), listed, its enabled clients with an ongoing membership
    // messaged, then deleted (the occurrence is back).
    [Fact]
    public async Task Closure_HidesTheOccurrencesWithoutReservation_UntilDeleted()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();
        await CreateGroupAppointmentAsync(planning, "Agility", weekly: true);
        await CreateClientWithMembershipAsync(session, Rows<RecurringAppointmentActivityDto>(session).Single().ActivityId, units: 5);
        // The second client's membership ended yesterday and the third client is disabled, so
        // neither should be messaged about the closure.
        await CreateClientWithMembershipAsync(session, Rows<RecurringAppointmentActivityDto>(session).Single().ActivityId, units: 5, "Kate", endDate: DateTime.Today.AddDays(-1));
        await CreateClientWithMembershipAsync(session, Rows<RecurringAppointmentActivityDto>(session).Single().ActivityId, units: 5, "Lisa", isEnabled: false);

        var (list, listed) = await OpenAsync<ClosureListViewModel>(planning.ManageClosuresCommand, ready: o => !o.IsBusy);
        var (edit, edited) = await OpenAsync<EditClosurePageViewModel>(list.CreateClosureCommand);
        var step = edit.EditClosureStepViewModel;
        var (templates, templated) = await OpenAsync<ClosureMessageListViewModel>(step.ManageMessagesCommand, ready: o => o.ClosureMessages.Count > 0);
        // Opens the message template of the reason the new closure has selected, once its format
        // has loaded.
        var (template, saved) = await OpenAsync<ClosureMessageViewModel>(templates.ClosureMessageSelectedCommand, templates.ClosureMessages.Single(o => o.ClosureReasonId == step.ClosureReason.Value.Id), o => o.MessageFormat.Value != null);
        template.MessageFormat.Value = "We are closed.";
        await AppSession.RunAsync(template.SaveCommand);
        await EndAsync(saved);
        await BackAsync();
        await EndAsync(templated);

        // The date range page has nothing to load, so it counts as ready at once.
        var (range, ranged) = await OpenAsync<SelectableDateTimeRangeViewModel>(step.ChooseDateRangeCommand, ready: o => true);
        (range.StartDateTime, range.EndDateTime) = (Start.AddDays(7).Date, Start.AddDays(8).Date);
        await AppSession.RunAsync(range.OkCommand);
        await EndAsync(ranged);
        // The step picks up the edited template text as its message.
        await AppStart.WaitForAsync(() => step.Message.Value == "We are closed.", 5);
        step.ShouldShowClosureMessage = true;
        // Three steps of the closure wizard, the last of which saves and closes it.
        for (int i = 0; i < 3; i++)
            await AppSession.RunAsync(edit.GoToNextCommand);
        await EndAsync(edited);

        var closure = Rows<ClosureDto>(session).Single();
        Assert.Equal((Start.AddDays(7).Date, "We are closed."), (closure.StartDate, closure.Message));
        var item = Assert.Single(list.Closures);

        var (message, messaged) = await OpenAsync<EditMessageViewModel>(list.SendMessageCommand, item);
        // Only the enabled client with an ongoing membership is a recipient.
        Assert.Equal(["jane@example.com"], message.EmailRecipients);
        await AppSession.RunAsync(message.ComposeEmailCommand);
        await BackAsync();
        await EndAsync(messaged);
        // Composing the email marks the closure as having messaged its clients.
        Assert.True(Row<ClosureDto>(session, closure.Id).IsMessagingClientsPerformed);

        await BackAsync();
        await EndAsync(listed);
        // The occurrence inside the closure has no reservation, so it is hidden, while the one a
        // week later shows.
        Assert.DoesNotContain("Agility", await AgendaAsync(planning, Start.AddDays(7)));
        Assert.Contains("Agility", await AgendaAsync(planning, Start.AddDays(14)));

        planning.SelectedDate = Start.AddDays(7);
        // Creating a group appointment inside the closure is refused with a snackbar, and nothing
        // is saved.
        var (during, creating) = await OpenAsync<EditAppointmentViewModel>(planning.CreateGroupAppointmentCommand);
        during.NameColorViewModel.Name.Value = "Obedience";
        during.CostActivities[0].IsChecked = true;
        await AppSession.RunAsync(during.SaveCommand);
        Assert.Equal(Resources_Strings.EditAppointment_Error_CannotCreateDuringClosure, SnackbarVisualElementExtension.LastMessage);
        Assert.Empty(Rows<RegularAppointmentDto>(session));
        await BackAsync();
        await EndAsync(creating);

        (list, listed) = await OpenAsync<ClosureListViewModel>(planning.ManageClosuresCommand, ready: o => o.Closures?.Count > 0);
        var deleting = AppSession.RunAsync(list.DeleteClosureCommand, list.Closures.Single());
        await AppSession.AnswerPopupAsync();
        await EndAsync(deleting);
        // Deletion sets a flag on the row, and the list drops the closure.
        Assert.True(Row<ClosureDto>(session, closure.Id).IsDeleted);
        Assert.Empty(list.Closures);
        await BackAsync();
        await EndAsync(listed);
        // With the closure gone, the hidden occurrence is back.
        Assert.Contains("Agility", await AgendaAsync(planning, Start.AddDays(7)));
    }

    // Runs a command, confirming the warnings it asks about
    private static async Task RunConfirmingAsync(ICommand command)
    {
        // Answers a popup each time one is on the stack, or the wait times out, before the command
        // ends; the loop stops once the command has completed, and the final await rethrows its
        // exception if it failed.
        var running = AppSession.RunAsync(command);
        while (!await AppStart.WaitForAsync(() => running.IsCompleted || MopupService.Instance.PopupStack.Count > 0, 20) || !running.IsCompleted)
            await AppSession.AnswerPopupAsync();
        await running;
    }

    // An individual appointment with its reservation paid by the membership; contact the client; a note on
    // the reservation; the appointment repeated on two more dates, each spending a unit.
    [Fact]
    public async Task IndividualAppointment_WithItsReservation_RepeatedOnOtherDates()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();
        var activityId = Rows<ActivityDto>(session).First().Id;
        var membershipActivity = await CreateClientWithMembershipAsync(session, activityId, units: 5);
        planning.SelectedDate = Start;

        var (individual, created) = await OpenAsync<CreateReservationAndIndividualAppointmentViewModel>(planning.CreateIndividualAppointmentCommand);
        await AppStart.WaitForAsync(() => individual.SelectClientViewModel.ClientsViewModel.Clients.Count > 0, 10);
        await AppSession.RunAsync(individual.SelectClientViewModel.ClientClickedCommand, individual.SelectClientViewModel.ClientsViewModel.Clients.Single());
        await AppSession.RunAsync(individual.GoToNextCommand);
        // The payment is set to the membership explicitly, by its activity and by the payment type
        // index for memberships.
        individual.ReservationContentViewModel.SelectedMembershipActivityId = membershipActivity.Id;
        individual.ReservationContentViewModel.SelectedPaymentTypeIndex = CreateReservationContentViewModel.PaymentTypeIndexMembership;
        await AppSession.RunAsync(individual.GoToNextCommand);
        // The last step may raise warnings, and they are confirmed until the wizard ends.
        await RunConfirmingAsync(individual.GoToNextCommand);
        await EndAsync(created);

        var appointment = Rows<RegularAppointmentDto>(session).Single();
        Assert.True(appointment.IsIndividual);
        // An individual appointment is named after its client's full name and starts at the
        // selected date.
        Assert.Equal(("Jane Doe", Start), (appointment.Name, appointment.StartDate));
        Assert.Equal(membershipActivity.Id, Rows<ReservationDto>(session).Single().MembershipActivityId);
        // One unit spent: 5 - 1 = 4.
        Assert.Equal(4, Row<MembershipActivityDto>(session, membershipActivity.Id).RemainingUnitCount);

        await AppStart.WaitForAsync(() => !planning.IsBusy);
        var (detail, done) = await OpenAsync<AppointmentViewModel>(planning.Appointments.Single(o => o.Name == "Jane Doe").TappedCommand, Start);
        var reservation = detail.ReservationIndividualViewModel;
        // The email and address actions must not raise the app's exception popup.
        await AppSession.RunAsync(reservation.EmailCommand);
        await AppSession.RunAsync(detail.AddressCommand);
        Assert.Null(AppSession.Popup<_PopUpExceptionView>());

        var (note, noted) = await OpenAsync<NoteViewModel>(reservation.AddNoteCommand);
        note.Text.Value = "Good progress";
        await AppSession.RunAsync(note.SaveCommand);
        await EndAsync(noted);
        Assert.Contains(Rows<NoteDto>(session), o => o.Text == "Good progress" && o.ReservationId == Rows<ReservationDto>(session).Single().Id);

        var (repeat, repeated) = await OpenAsync<CreateMultipleIndividualAppointmentsViewModel>(detail.CreateMultipleIndividualAppointmentsCommand);
        // The first two checkable dates after the original day are chosen.
        foreach (var date in repeat.Weeks.SelectMany(o => o.Dates).Where(o => o.CanBeChecked && o.StartDate.Date > Start.Date).Take(2))
            date.IsChecked = true;
        await RunConfirmingAsync(repeat.CreateCommand);
        await EndAsync(repeated);
        await EndAsync(done);
        // The original and two repeats make three individual appointments, which spend 3 of 5
        // units and leave 2.
        Assert.Equal(3, Rows<RegularAppointmentDto>(session).Count(o => o.IsIndividual && o.Name == "Jane Doe"));
        Assert.Equal(2, Row<MembershipActivityDto>(session, membershipActivity.Id).RemainingUnitCount);
    }

    // The planning's display hours, the web portal, and the rule that an appointment without a name or an activity is refused with the app's message.
    [Fact]
    public async Task DisplayHours_WebPortal_AndAnAppointmentWithoutNameOrActivityIsRefused()
    {
        var session = await AppSession.LoggedInAsync();
        var planning = await PlanningAsync();

        await AppSession.RunAsync(planning.PlanningConfigurationCommand);
        var configuration = await AppSession.WaitForPageAsync<PlanningConfigurationViewModel>();
        (configuration.StartHour, configuration.EndHour) = (7, 20);
        await AppSession.RunAsync(configuration.SaveCommand);
        Assert.Equal((7d, 20d), (PlanningPreferences.StartHour, planning.EndHour));

        await AppSession.RunAsync(planning.GoToUrlOrganisationConnectionPageCommand);
        Assert.Null(AppSession.Popup<_PopUpExceptionView>());

        var (edit, done) = await OpenAsync<EditAppointmentViewModel>(planning.CreateGroupAppointmentCommand);
        // An empty form is refused for missing fields and, once named, for having no checked
        // activity, so nothing is saved either way.
        await AppSession.RunAsync(edit.SaveCommand);
        Assert.Equal(Resources_Strings.Error_FieldsMissingOrInvalid, SnackbarVisualElementExtension.LastMessage);
        edit.NameColorViewModel.Name.Value = "Agility";
        await AppSession.RunAsync(edit.SaveCommand);
        Assert.Equal(Resources_Strings.EditAppointment_Error_AtLeastOneActivityShouldBeChecked, SnackbarVisualElementExtension.LastMessage);
        Assert.Empty(Rows<RegularAppointmentDto>(session));
    }
}
