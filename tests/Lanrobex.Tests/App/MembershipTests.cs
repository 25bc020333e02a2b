/*
 * Tests drive memberships through the client pages: adding them from offers, modifying, suspending
 * and resuming, deleting and extending them over a closure. OpenNewClientAsync saves a client
 * through the edit view model and IClientService, then opens it from the refreshed clients tab;
 * AddMembershipAsync drives the shopping list for that client; OpenMembershipAsync chains both and
 * opens the resulting membership's detail. Commands that navigate or show a popup are started
 * without awaiting, the page or popup is awaited, and the started task is awaited only after the
 * page is finished. Assertions check both the view models and the session's store, polling with
 * AppStart.WaitForAsync where updates arrive asynchronously.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Services.Client;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Clients.Detail;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.Application.Responses.Client;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.ViewModels.Memberships.Detail;
using Lanrobex.App.ViewModels.Memberships.Extend;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.ViewModels.Settings.Activity.Popup;
using Lanrobex.App.Views;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.ReferenceData;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Xunit;

namespace Lanrobex.Tests.App;

/// <summary>
/// Sharing the "App" collection with DashboardTests keeps all tests that drive the one shell and
/// session from running at once.
/// </summary>
[Collection("App")]
public class MembershipTests
{
    // Memberships picked from the offers, one customised (a second customisation cancelled), show their remaining units,
    // reach the server and the client's list.
    [Fact]
    public async Task AddMemberships_FromOffers_OneCustomised_ShowTheirUnitsAndReachTheServer()
    {
        var session = await AppSession.LoggedInAsync();
        var client = await OpenNewClientAsync("Martin");

        // The plain membership uses offer 0 without customisation; its Name later tells the
        // customised membership apart.
        var plain = await AddMembershipAsync(client);
        // Offer 1 is customised to 3 units per activity and confirmed, then edited to 9 and
        // cancelled, so the saved activities must still hold 3.
        await AddMembershipAsync(client, 1, membership => { foreach (var activity in membership.MemberShipActivities) (activity.HasLimitedUnits, activity.RemainingUnitCount.Value) = (true, "3"); },
            membership => { foreach (var activity in membership.MemberShipActivities) activity.RemainingUnitCount.Value = "9"; });

        Assert.Equal(2, client.Memberships.Count);
        Assert.All(client.Memberships.SelectMany(o => o.MembershipActivities), o => Assert.True(o.RemainingUnitCount > 0));
        Assert.All(client.Memberships.Single(o => o.Name != plain.Name).MembershipActivities, o => Assert.Equal(3, o.RemainingUnitCount));
        // Saving reaches the store asynchronously, so the check polls, passing 10 as
        // WaitForAsync's second argument, until two memberships are alive.
        Assert.True(await AppStart.WaitForAsync(() => session.Store.Alive<MembershipDto>(session.OrganisationId).Count == 2, 10));
        // The command navigates and is left running; the test waits for the list page instead.
        _ = AppSession.RunAsync(client.ShowMembershipHistoryCommand);
        var list = await AppSession.WaitForPageAsync<ClientMembershipListViewModel>();
        // Both id lists are ordered so the comparison doesn't depend on the order each page lists
        // them in.
        Assert.Equal(client.Memberships.Select(o => o.MembershipId).Order(), list.Memberships.Select(o => o.MembershipId).Order());
    }

    // Modifying a membership (an activity added through the activity popup, its validity limit removed) is saved
    // online and listed in its history.
    [Fact]
    public async Task ModifyMembership_AddsAnActivity_AndTheHistoryListsTheModification()
    {
        var session = await AppSession.LoggedInAsync();
        var detail = await OpenMembershipAsync(await OpenNewClientAsync("Durand"));
        // The count before the edit is kept to expect exactly one more activity after saving.
        int activityCount = detail.MembershipActivities.Count;

        // ModifyCommand is held and awaited only after SaveCommand, since the edit page is driven
        // while it runs.
        var modifying = AppSession.RunAsync(detail.ModifyCommand);
        var edit = await AppSession.WaitForPageAsync<EditMembershipPageViewModel>();
        await AppStart.WaitForAsync(() => edit.IsInitialized);
        var adding = AppSession.RunAsync(edit.EditMembershipViewModel.AddMembershipActivityCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<PopupActivityListViewModel>() != null);
        var popup = AppSession.Popup<PopupActivityListViewModel>();
        // The popup's first activity is selected; its Name later identifies the added activity in
        // the detail.
        popup.SelectedActivities.Add(popup.Activities[0]);
        await AppSession.RunAsync(popup.OkCommand);
        await adding;
        var added = edit.EditMembershipViewModel.MemberShipActivities.Last();
        (added.HasLimitedUnits, added.RemainingUnitCount.Value) = (true, "4");
        edit.EditMembershipViewModel.Message.Value = "Bonus sessions";
        // The membership must have an end date before the limit is removed, so the null end date
        // in the store proves the removal was saved.
        Assert.NotNull(edit.EditMembershipViewModel.EndDate.Value);
        edit.EditMembershipViewModel.HasValidityLimit = false;
        await AppSession.RunAsync(edit.SaveCommand);
        await modifying;

        Assert.Null(session.Store.Find<MembershipDto>(session.OrganisationId, detail.MembershipId).EndDate);

        Assert.Equal(activityCount + 1, detail.MembershipActivities.Count);
        Assert.Contains(detail.MembershipActivities, o => o.ActivityName == popup.Activities[0].Name && o.RemainingUnitCount == 4);
        Assert.Equal(activityCount + 1, session.Store.Alive<MembershipActivityDto>(session.OrganisationId).Count(o => o.MembershipId == detail.MembershipId));
        // Histories load asynchronously, so the test polls until the entry carrying the edit's
        // message appears.
        Assert.True(await AppStart.WaitForAsync(() => detail.MembershipHistories.Any(o => o.Message == "Bonus sessions")));
        // The first history entry is expected to list an ActivityAdded change for the popup's
        // activity.
        Assert.Contains(detail.MembershipHistories.First().ChangesDescriptions, o => o.ChangeTypeEnum == MembershipChangeTypeEnum.ActivityAdded);
    }

    // Suspending then resuming a membership changes its status, on the server too.
    [Fact]
    public async Task SuspendAndResume_ChangeTheMembershipStatus()
    {
        var session = await AppSession.LoggedInAsync();
        var detail = await OpenMembershipAsync(await OpenNewClientAsync("Petit"));

        // SuspendCommand toggles: the first confirmed run suspends and disables the membership in
        // the store, and the second run resumes and enables it.
        await Taps.RunAndConfirmAsync(detail.SuspendCommand);
        Assert.Equal(MembershipStatusEnum.Suspended, detail.MembershipStatus);
        Assert.False(session.Store.Find<MembershipDto>(session.OrganisationId, detail.MembershipId).IsEnabled);

        await Taps.RunAndConfirmAsync(detail.SuspendCommand);
        Assert.Equal(MembershipStatusEnum.Ongoing, detail.MembershipStatus);
        Assert.True(session.Store.Find<MembershipDto>(session.OrganisationId, detail.MembershipId).IsEnabled);
    }

    // The server refuses to delete a membership with reservations; one without is deleted, here and on the server.
    [Fact]
    public async Task Delete_IsRefusedWithReservations_AndDoneWithout()
    {
        var session = await AppSession.LoggedInAsync();
        var client = await OpenNewClientAsync("Moreau");
        var detail = await OpenMembershipAsync(client);
        var membershipActivity = session.Store.Alive<MembershipActivityDto>(session.OrganisationId).First(o => o.MembershipId == detail.MembershipId);
        // A reservation written straight into the store on one of the membership's activities is
        // what makes deletion refused.
        var reservation = session.Store.Upsert(session.OrganisationId, new ReservationDto { Id = Guid.NewGuid(), ClientId = client.ClientId, MembershipActivityId = membershipActivity.Id, IsEnabled = true, ReservationDate = DateTimeOffset.Now });

        var deleting = AppSession.RunAsync(detail.DeleteCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null);
        // The refusal is shown as an OK/Cancel popup with the forbidden-delete message, and OK
        // only dismisses it.
        Assert.Equal(Resources_Strings.Membership_ForbiddenDeleteMessage, AppSession.Popup<_PopupOkCancel>().Message);
        await AppSession.RunAsync(AppSession.Popup<_PopupOkCancel>().OkCommand);
        await deleting;
        // After the refusal the membership must still be alive in the store.
        Assert.NotNull(session.Store.Alive<MembershipDto>(session.OrganisationId).SingleOrDefault(o => o.Id == detail.MembershipId));

        // Once its only reservation is deleted, the same confirmed delete succeeds and leaves no
        // alive membership.
        session.Store.Delete<ReservationDto>(session.OrganisationId, reservation.Id);
        await Taps.RunAndConfirmAsync(detail.DeleteCommand);
        Assert.Empty(session.Store.Alive<MembershipDto>(session.OrganisationId));
        // The client's list updates asynchronously, so the test polls until it is empty.
        Assert.True(await AppStart.WaitForAsync(() => client.Memberships.Count == 0, 5));
    }

    // Extending the memberships a closure interrupts moves their end dates by the closure's length.
    [Fact]
    public async Task ExtendMemberships_OverAClosure_MovesTheEndDatesByItsLength()
    {
        var session = await AppSession.LoggedInAsync();
        var detail = await OpenMembershipAsync(await OpenNewClientAsync("Leroy"));
        DateTime endDate = detail.EndDate.Value;
        // The closure runs from day 10 to day 15, so its length is 15 − 10 = 5 days, the extension
        // and the shift expected on the end date.
        var closure = session.Store.Upsert(session.OrganisationId, new ClosureDto
        {
            Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, ClosureReasonId = session.Store.Alive<ClosureReasonDto>(session.OrganisationId).First().Id,
            StartDate = DateTime.Today.AddDays(10), EndDate = DateTime.Today.AddDays(15), Message = "Holidays", MessageStartDate = DateTime.Today, IsEnabled = true, CreationDate = DateTimeOffset.Now,
        });
        // The closure written into the store is synced so the closure list can show it.
        await IoC.Resolve<ISyncService>().SyncWithServerAsync();

        await Shell.Current.GoToAsync("//tabRoute/PlanningPage");
        _ = AppSession.RunAsync(AppSession.Page<PlanningViewModel>().ManageClosuresCommand);
        var closures = await AppSession.WaitForPageAsync<ClosureListViewModel>();
        await AppStart.WaitForAsync(() => closures.Closures.Any());
        // The single closure is passed as the command parameter to choose which closure to extend
        // over.
        _ = AppSession.RunAsync(closures.ExtendMembershipCommand, closures.Closures.Single());
        var extend = await AppSession.WaitForPageAsync<ExtendMembershipsViewModel>();
        await AppStart.WaitForAsync(() => extend.IsInitialized);
        Assert.Equal(5, extend.ExtensionDurationInDays);
        await Taps.RunAndConfirmAsync(extend.SaveCommand);

        Assert.Equal(endDate.AddDays(5), session.Store.Find<MembershipDto>(session.OrganisationId, detail.MembershipId).EndDate);
        // After saving, the closure is flagged as having its extension performed.
        Assert.True(session.Store.Find<ClosureDto>(session.OrganisationId, closure.Id).IsMembershipExtensionPerformed);
        // The app's membership service must also return the shifted end date, not only the store.
        Assert.Equal(endDate.AddDays(5), (await IoC.Resolve<IMembershipService>().FindAsync(detail.MembershipId)).EndDate);
    }

    /// <summary>A client made as the client wizard saves it (its client step, then ClientService), opened from the refreshed clients tab.</summary>
    internal static async Task<ClientViewModel> OpenNewClientAsync(string lastName, string city = null)
    {
        // City may be null; the client row is later found by FullName containing lastName, and
        // First takes the earliest match.
        var editClient = new EditClientViewModel();
        await editClient.InitializeAsync();
        (editClient.LastName.Value, editClient.City.Value) = (lastName, city);
        await IoC.Resolve<IClientService>().SaveAsync(await editClient.GetClientChangeAsync());
        await Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        var clients = await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        // The tab is refreshed after the save so the new client shows up, and the test polls until
        // it does.
        await AppSession.RunAsync(clients.RefreshCommand);
        await AppStart.WaitForAsync(() => clients.ClientsViewModel.Clients.Any(o => o.FullName.Contains(lastName)));
        _ = AppSession.RunAsync(clients.ClientClickedCommand, clients.ClientsViewModel.Clients.First(o => o.FullName.Contains(lastName)));
        var client = await AppSession.WaitForPageAsync<ClientViewModel>();
        await AppStart.WaitForAsync(() => client.IsInitialized);
        return client;
    }

    /// <summary>The client's "add membership": an offer added, customised first when asked (then edited again and cancelled when asked), and saved.</summary>
    internal static async Task<ShoppingItemViewModel> AddMembershipAsync(ClientViewModel client, int offer = 0, Action<EditMembershipViewModel> customise = null, Action<EditMembershipViewModel> cancelledEdit = null)
    {
        // The add command's task is awaited last, after the shopping list has been saved.
        var adding = AppSession.RunAsync(client.AddMembershipCommand);
        var shopping = await AppSession.WaitForPageAsync<ShoppingListPageViewModel>();
        await AppStart.WaitForAsync(() => shopping.IsInitialized);
        // Only offer-based items count, so offer is an index among them, 0 being the first offer.
        var item = shopping.ShoppingListViewModel.ShoppingItems.Where(o => o.IsBasedOnOffer).ElementAt(offer);
        // Customise is paired with OK and cancelledEdit with Cancel; null actions are filtered
        // out, so zero, one or two edit rounds run, customise first.
        foreach (var (edit, ok) in new[] { (customise, true), (cancelledEdit, false) }.Where(o => o.Item1 != null))
        {
            var customizing = AppSession.RunAsync(item.CustomizeCommand);
            var customization = await AppSession.WaitForPageAsync<EditShoppingPageViewModel>();
            edit(customization.EditMembershipViewModel);
            await AppSession.RunAsync(ok ? customization.OkCommand : customization.CancelCommand);
            await customizing;
        }
        // The item is added to the list, then the list is saved, which creates the membership.
        await AppSession.RunAsync(item.AddCommand);
        await AppSession.RunAsync(shopping.SaveCommand);
        await adding;
        return item;
    }

    /// <summary>The client's first offer added as a membership, then its detail opened.</summary>
    private static async Task<MembershipDetailViewModel> OpenMembershipAsync(ClientViewModel client)
    {
        await AddMembershipAsync(client);
        // Single requires exactly one membership, so this helper only suits a client without any
        // before.
        _ = AppSession.RunAsync(client.Memberships.Single().ClickedCommand);
        var detail = await AppSession.WaitForPageAsync<MembershipDetailViewModel>();
        // The detail counts as loaded once its activities have arrived.
        await AppStart.WaitForAsync(() => detail.MembershipActivities.Any());
        return detail;
    }
}
