/*
 * Two tests log in, build clients, memberships, reservations, a dog and a geocoded city through
 * the app's view models, services and the session's store, then open the dashboard from the shell
 * and check what each chart reports. OpenDashboardAsync and ViewMoreAsync run a command, wait for
 * the resulting page's view model and poll until it is initialized, so assertions never read
 * half-loaded series. Each "view more" page is popped off the shell's navigation stack before the
 * next command runs from the dashboard. Helpers from MembershipTests create the clients and their
 * memberships.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Dashboard;
using Lanrobex.App.ViewModels.Dashboard.ClientsMap;
using Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;
using Lanrobex.App.ViewModels.Dashboard.FlopReservationChart;
using Lanrobex.App.ViewModels.Dashboard.TopReservationChart;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Xunit;

namespace Lanrobex.Tests.App;

/// <summary>
/// xUnit runs test classes of one collection one after another, so these tests and MembershipTests,
/// which share the same shell, navigation stack and session, never run in parallel.
/// </summary>
[Collection("App")]
public class DashboardTests
{
    // Two reservations this week of a member in Lyon, a prospect and a dog, as the dashboard's charts show them.
    [Fact]
    public async Task Dashboard_ShowsReservationsMembersClientTypesDogLevelsAndTheMap()
    {
        var session = await AppSession.LoggedInAsync();
        var martin = await MembershipTests.OpenNewClientAsync("Martin", "Lyon");
        await MembershipTests.AddMembershipAsync(martin);
        foreach (int hour in new[] { 9, 11 })
        {
            // Appointments at 9:00 and 11:00 today each get one reservation by Martin, giving 2
            // reservations both in this week's point and in today's daily point.
            var appointment = session.Store.Upsert(session.OrganisationId, new RegularAppointmentDto { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, Name = "Obedience", StartDate = DateTime.Today.AddHours(hour), DurationInMinutes = 60, MaxActiveClientCount = 5, IsEnabled = true });
            session.Store.Upsert(session.OrganisationId, new ReservationDto { Id = Guid.NewGuid(), ClientId = martin.ClientId, RegularAppointmentId = appointment.Id, CostInUnit = 1, IsActiveClientReservation = true, ReservationDate = DateTimeOffset.Now, IsEnabled = true });
        }
        // Durand gets no membership, so of the two clients only Martin is a member; the
        // client-type series expects one count in each of its first two entries.
        await MembershipTests.OpenNewClientAsync("Durand"); // the clients' refresh syncs the reservations
        var dog = new EditDogViewModel();
        await dog.InitializeAsync();
        (dog.Name.Value, dog.Level) = ("Rex", dog.Levels[1]);
        // The dog is saved through IDogService for Martin, not through a page.
        await IoC.Resolve<IDogService>().SaveAsync(await dog.GetDogChangeAsync(martin.ClientId));
        // Registering coordinates for "Lyon" lets the map place Martin; the pin's latitude of
        // 45.76 is asserted at the end.
        Geocoding.KnownAddresses["Lyon"] = new Location(45.76, 4.84);

        var dashboard = await OpenDashboardAsync();

        // Weekly series points are keyed by their period start date, so this week's point is found
        // by the date this extension returns for today.
        var week = DateTime.Today.FirstDateOfWeekISO8601();
        Assert.Equal(2, dashboard.ReservationChartViewModel.SerieActiveReservations.Single(o => o.PeriodStartDate == week).Count);
        Assert.Equal(1, dashboard.NewMembershipChartViewModel.Serie.Single(o => o.PeriodStartDate == week).Count);
        Assert.Equal(1, dashboard.MemberReservationChartViewModel.SerieActive.Single(o => o.PeriodStartDate == week).Count);
        var top = dashboard.TopReservationChartViewModel.Ranking.Single();
        // With both reservations Martin ranks alone, so the single ranking entry is gold with 2
        // reservations.
        Assert.Equal((MedalEnum.Gold, 2, "Martin"), (top.Medal, top.ReservationCount, top.ClientFullNames.Single()));
        Assert.Equal([1, 1, 0, 0], dashboard.ClientTypeChartViewModel.SerieClientTypes.Select(o => o.Count));
        Assert.Equal((dog.Levels[1].Value.Name, 1), (dashboard.DogLevelChartViewModel.Serie.Single().Category, dashboard.DogLevelChartViewModel.Serie.Single().Count));
        // ShowMapCommand is run later, so the snapshot must already report data here.
        Assert.True(dashboard.ClientsMapSnapshotViewModel.HasData);
        // By day, today's point holds both reservations
        dashboard.ReservationChartViewModel.SelectedDateIntervalIndex = 0;
        // Changing the interval reloads the series asynchronously, so the assertion polls until
        // today's point appears with 2.
        Assert.True(await AppStart.WaitForAsync(() => dashboard.ReservationChartViewModel.SerieActiveReservations.Any(o => o.PeriodStartDate == DateTime.Today && o.Count == 2)));
        var moreTop = await ViewMoreAsync<TopReservationChartViewModel>(dashboard.TopReservationChartViewModel.ViewMoreCommand);
        Assert.Equal(2, moreTop.Ranking.Single().ReservationCount);
        // Popping the top-reservation page returns to the dashboard before its map command runs.
        await Shell.Current.Navigation.PopAsync();
        var map = await ViewMoreAsync<ClientsMapViewModel>(dashboard.ClientsMapSnapshotViewModel.ShowMapCommand);
        Assert.Equal(("Martin", 45.76), (map.Pins.Single().Label, map.Pins.Single().Location.Latitude));
    }

    // A member with 2 units left is expiring, then not under a threshold of 1; a membership ended 2 days ago is expired;
    // a member without reservation since his membership began 30 days ago is the least active.
    [Fact]
    public async Task Dashboard_ShowsExpiringExpiredAndLeastActiveMemberships()
    {
        await AppSession.LoggedInAsync();
        var martin = await MembershipTests.OpenNewClientAsync("Martin");
        await MembershipTests.AddMembershipAsync(martin, 0, membership =>
        {
            membership.StartDate.Value = DateTime.Today.AddDays(-30);
            foreach (var activity in membership.MemberShipActivities)
                (activity.HasLimitedUnits, activity.RemainingUnitCount.Value) = (true, "2");
        });
        var durand = await MembershipTests.OpenNewClientAsync("Durand");
        await MembershipTests.AddMembershipAsync(durand, 0, membership => (membership.StartDate.Value, membership.EndDate.Value) = (DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-2)));
        // A client of another organisation on this device (a data manager who acted as another trainer), with 1 unit left
        var otherClient = new ClientEntity { Id = Guid.NewGuid(), OrganisationId = Guid.NewGuid(), LastName = "Other", IsEnabled = true };
        var otherMembership = new MembershipEntity { Id = Guid.NewGuid(), ClientId = otherClient.Id, Name = "Other", StartDate = DateTime.Today, IsEnabled = true };
        await new ClientDao().InsertOrReplaceAsync(otherClient);
        await new MembershipDao().InsertOrReplaceAsync(otherMembership);
        await new MembershipActivityDao().InsertOrReplaceAsync(new MembershipActivityEntity { Id = Guid.NewGuid(), MembershipId = otherMembership.Id, ActivityId = Guid.NewGuid(), RemainingUnitCount = 1, IsEnabled = true });

        var dashboard = await OpenDashboardAsync();

        Assert.Equal(durand.ClientId, dashboard.ExpiredMembershipChartViewModel.Details.Single().ClientId);
        var flop = dashboard.FlopReservationChartViewModel.Ranking.Single();
        Assert.Equal((martin.ClientId, 30), (flop.ClientId, flop.NumberOfDaysOfAbsence));
        Assert.Equal(martin.ClientId, (await ViewMoreAsync<FlopReservationChartViewModel>(dashboard.FlopReservationChartViewModel.ViewMoreCommand)).Ranking.Single().ClientId);
        await Shell.Current.Navigation.PopAsync();
        var expiring = dashboard.ExpiringMembershipChartViewModel;
        Assert.Equal(martin.ClientId, expiring.Details.Single().ClientId);
        var editing = AppSession.RunAsync(expiring.EditMaxRemainingUnitCountCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupOkCancelWithControlsViewModel>() != null);
        AppSession.Popup<PopupOkCancelWithControlsViewModel>().Input.Value = "1";
        await AppSession.RunAsync(AppSession.Popup<PopupOkCancelWithControlsViewModel>().OkCommand);
        await editing;
        Assert.Empty(expiring.Details);
        Assert.Empty((await ViewMoreAsync<ExpiringMembershipChartViewModel>(expiring.ViewMoreCommand)).Details);
    }

    /// <summary>The dashboard from the flyout, once its charts are loaded (none failing).</summary>
    private static async Task<DashboardViewModel> OpenDashboardAsync()
    {
        // The shell's binding context is the flyout's view model, whose DashboardCommand opens the
        // page.
        await AppSession.RunAsync(((AppShellViewModel)Shell.Current.BindingContext).DashboardCommand);
        var dashboard = await AppSession.WaitForPageAsync<DashboardViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => dashboard.IsInitialized));
        // No exception popup may be open, so a chart that threw while loading fails the test here.
        Assert.Null(AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>());
        return dashboard;
    }

    /// <summary>A chart's "view more" page, once loaded.</summary>
    private static async Task<T> ViewMoreAsync<T>(System.Windows.Input.ICommand command) where T : Lanrobex.App.ViewModels.Base.ViewModelBase
    {
        // The command navigates, so its page is awaited through WaitForPageAsync rather than
        // through the command alone.
        await AppSession.RunAsync(command);
        var page = await AppSession.WaitForPageAsync<T>();
        Assert.True(await AppStart.WaitForAsync(() => page.IsInitialized));
        return page;
    }
}
