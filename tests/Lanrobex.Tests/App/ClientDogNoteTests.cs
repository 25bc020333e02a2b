/*
 * Drives the app's client, dog and note screens end to end through their view models and commands,
 * as a user would, against a freshly started server and a new local database, then checks what the
 * pages show, what the local DAOs read back and what the server store holds. Every test begins
 * with LoggedInAsync, which sets the server's free client quota before the app starts and signs
 * in. Commands that open a page are started without awaiting, and the test waits for the target
 * page's view model instead. ShowFilterAsync and CloseFilterAsync share the static filtering task,
 * so they must be called in pairs and in that order.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Dog;
using Lanrobex.App.ViewModels.Clients.Detail;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Dogs.Detail;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.ViewModels.Notes.Detail;
using Lanrobex.App.Services.Dog;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.App.ViewModels.Reservations.List;
using Lanrobex.App.Views;
using Lanrobex.App.ViewModels.Shared.Messaging;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Xunit;

namespace Lanrobex.Tests.App;

/// <summary>
/// Tests in one xUnit collection run one after another; these share Shell.Current, the popup stack,
/// process environment variables and AppStart's static state, so they cannot run in parallel.
/// </summary>
[Collection("App")]
public class ClientDogNoteTests
{
    // A client created through the wizard (leaving it asks first), opened, edited, contacted, given notes, archived and deleted.
    [Fact]
    public async Task Client_Create_Detail_Edit_Contact_Notes_Archive_Delete()
    {
        var session = await LoggedInAsync();
        var clients = await OpenClientsAsync();
        // Leaving the wizard by the device's back button asks first: "Resume" keeps the input, "Interrupt" leaves
        var wizard = await StartCreateClientAsync(clients);
        wizard.EditClientViewModel.FirstName.Value = "Anna";
        // True means the Shell handled the back press itself, which is what lets the wizard ask
        // before it leaves.
        Assert.True(Shell.Current.SendBackButtonPressed());
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null));
        var discard = AppSession.Popup<_PopupOkCancel>();
        // Which command carries the Resume label is read from the popup's OkText, so the test
        // keeps the input whichever way the popup arranges its two buttons.
        await AppSession.RunAsync(discard.OkText == Resources_Strings.Generic_Resume ? discard.OkCommand : discard.CancelCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() == null);
        // A short pause so that a navigation started by the answer has time to take effect before
        // checking that the same wizard is still shown.
        await Task.Delay(200);
        Assert.Same(wizard, AppSession.Page<CreateClientViewModel>());
        Assert.Equal("Anna", wizard.EditClientViewModel.FirstName.Value);
        // On the wizard's first step, going back asks for a confirmation; answering OK leaves the
        // wizard and returns to the client list.
        await Taps.RunAndConfirmAsync(wizard.GoToPreviousCommand);
        await AppSession.WaitForPageAsync<ClientsPageViewModel>();

        // offer defaults to 0, so Anna gets the first shopping item and a dog named Rex.
        await CreateClientAsync(clients, "Anna", "Martin", "Rex");
        Assert.Single(clients.ClientsViewModel.Clients);
        // The server receives the client only after the app syncs, so the store is polled rather
        // than read once.
        Assert.True(await AppStart.WaitForAsync(() => session.Store.Alive<ClientDto>(session.OrganisationId).Any(c => c.LastName == "Martin")));

        var client = await OpenClientAsync(clients, 0);
        Assert.Contains("Martin", client.FullName);
        Assert.Single(client.Dogs);

        _ = AppSession.RunAsync(client.ModifyCommand);
        var edit = await AppSession.WaitForPageAsync<EditClientPageViewModel>();
        // Waits until the form has loaded the client's saved values; typing before that could be
        // overwritten when the load finishes.
        await AppStart.WaitForAsync(() => edit.EditClientViewModel.LastName.Value == "Martin");
        edit.EditClientViewModel.Phone1.Value = "0601020304";
        edit.EditClientViewModel.Email.Value = "anna@example.com";
        edit.EditClientViewModel.City.Value = "Lyon";
        await AppSession.RunAsync(edit.SaveCommand);
        // The detail view model is updated after the save, so its City is polled before its other
        // fields are checked.
        await AppStart.WaitForAsync(() => client.City == "Lyon");
        Assert.Equal("anna@example.com", client.Email);

        // Each contact command is only required not to raise the exception popup that NoError
        // looks for.
        foreach (var command in new[] { client.Phone1Command, client.SendSMS1Command, client.EmailCommand, client.AddressCommand })
            await AppSession.RunAsync(command);
        NoError();

        // A new client has no reservations, so the history popup opens with an empty list.
        await AppSession.RunAsync(client.ShowReservationHistoryCommand);
        Assert.Empty(AppSession.Popup<PopupReservationHistoryViewModel>().Reservations);
        await AppSession.RunAsync(AppSession.Popup<PopupReservationHistoryViewModel>().CloseCommand);

        _ = AppSession.RunAsync(client.AddNoteCommand);
        var note = await AppSession.WaitForPageAsync<NoteViewModel>();
        note.Text.Value = "Works well on the leash";
        await AppSession.RunAsync(note.SaveCommand);
        await AppStart.WaitForAsync(() => client.LastNotes.Count == 1);

        _ = AppSession.RunAsync(client.ShowNoteHistoryCommand);
        var notes = await AppSession.WaitForPageAsync<NoteListViewModel>();
        Assert.Single(notes.Notes);
        // Unticking the reminder on the list item is expected to reach the database without any
        // save; the condition blocks on .Result because WaitForAsync takes a synchronous
        // condition.
        notes.Notes[0].IsReminded = false;
        await AppStart.WaitForAsync(() => !new NoteDao().GetAllAsync().Result.Single().IsReminded);

        _ = AppSession.RunAsync(notes.Notes[0].NoteClickedCommand);
        note = await AppSession.WaitForPageAsync<NoteViewModel>();
        await AppStart.WaitForAsync(() => note.Text.Value == "Works well on the leash");
        note.Text.Value = "Works well";
        await AppSession.RunAsync(note.SaveCommand);
        // Saving an existing note returns to the note list rather than to the client detail.
        notes = await AppSession.WaitForPageAsync<NoteListViewModel>();
        Assert.Equal("Works well", (await new NoteDao().GetAllAsync()).Single().Text);
        _ = AppSession.RunAsync(notes.Notes[0].NoteClickedCommand);
        note = await AppSession.WaitForPageAsync<NoteViewModel>();
        // The delete action is only available once the note page shows its actions.
        await AppStart.WaitForAsync(() => note.ShowActions);
        await Taps.RunAndConfirmAsync(note.DeleteCommand);
        await AppSession.WaitForPageAsync<NoteListViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => notes.Notes.Count == 0));
        // Deletion is soft: the note row stays in the local database with IsDeleted set.
        Assert.True((await new NoteDao().GetAllAsync()).Single().IsDeleted);
        // Pops the note list to return to the client's detail page.
        await Shell.Current.Navigation.PopAsync();

        // Archiving the client archives its dogs; unarchiving brings them back
        var dogDao = new DogDao();
        // The same command toggles: the first run archives, the second unarchives, and each asks
        // for a confirmation.
        await Taps.RunAndConfirmAsync(client.ArchiveUnarchiveCommand);
        Assert.False(client.IsEnabled);
        Assert.False((await dogDao.GetAllAsync()).Single().IsEnabled);
        await Taps.RunAndConfirmAsync(client.ArchiveUnarchiveCommand);
        Assert.True((await dogDao.GetAllAsync()).Single().IsEnabled);

        // Deleting the client deletes its dogs and memberships
        await Taps.RunAndConfirmAsync(client.DeleteCommand);
        // Deleting from the detail page returns to the client list, and the deleted client leaves
        // it.
        await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => clients.ClientsViewModel.ClientCount == 0));
        Assert.All(await dogDao.GetAllAsync(), dog => Assert.True(dog.IsDeleted));
        Assert.All(await new MembershipDao().GetAllAsync(), membership => Assert.True(membership.IsDeleted));
        NoError();
    }

    // Search and filters (activity, status), a pre-filtered list, messaging a selection, archiving and deleting a selection
    [Fact]
    public async Task ClientList_Search_Filter_Selection()
    {
        var session = await LoggedInAsync();
        var clients = await OpenClientsAsync();
        // Anna gets the first offer, a dog and an e-mail address; Bob gets neither an offer nor a
        // dog, so only Anna has a membership.
        await CreateClientAsync(clients, "Anna", "Martin", "Rex", offer: 0, email: "anna@example.com");
        await CreateClientAsync(clients, "Bob", "Durand", null, offer: null);
        var list = clients.ClientsViewModel;

        list.SearchText = "Mart";
        // The search text is passed as the command's parameter as well as set on the list.
        await AppSession.RunAsync(list.SearchCommand, list.SearchText);
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == 1));
        // ClearFilterCommand is run synchronously, so the refreshed count is then polled.
        list.ClearFilterCommand.Execute(null);
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == 2));

        var filter = await ShowFilterAsync(list);
        // Only Anna has a membership, so the first membership activity row holds the activity of
        // her offer; ticking it should leave her alone in the list.
        var annasActivityId = (await new MembershipActivityDao().GetAllAsync()).First().ActivityId;
        filter.FilterActivityItems.Single(item => item.Value.Id == annasActivityId).IsChecked = true;
        await CloseFilterAsync(list, 1);
        Assert.Contains("Anna", list.Clients.Single().FullName);
        list.ClearFilterCommand.Execute(null);
        filter = await ShowFilterAsync(list);
        // Clients without any membership: only Bob.
        filter.IncludeMembershipNone = true;
        await CloseFilterAsync(list, 1);
        Assert.Contains("Bob", list.Clients.Single().FullName);
        list.ClearFilterCommand.Execute(null);
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == 2));

        // A filtered page is pushed directly with its own filter; Anna's membership counts as
        // ongoing and archived clients are left out, so the page expects one client.
        var filteredPage = new FilteredClientsPage("Ongoing", new ClientFilter { IncludeMembershipOngoing = true, IncludeDisabled = false });
        await Shell.Current.Navigation.PushAsync(filteredPage);
        var filtered = await AppSession.WaitForPageAsync<FilteredClientsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => filtered.ClientsViewModel?.ClientCount == 1));
        Assert.Contains("Anna", filtered.ClientsViewModel.Clients.Single().FullName);
        await Shell.Current.Navigation.PopAsync();

        await AppSession.RunAsync(clients.SelectAllCommand);
        Assert.Equal(2, list.SelectedClientsCount);
        await AppSession.RunAsync(clients.SendMessageToSelectionCommand);
        var message = await AppSession.WaitForPageAsync<EditMessageViewModel>();
        // Only Anna has an e-mail address, so the message has a single e-mail recipient.
        await AppStart.WaitForAsync(() => message.EmailRecipients?.Count == 1);
        message.Message.Value = "Class moved to 10am";
        await AppSession.RunAsync(message.ComposeEmailCommand);
        Assert.Equal(ChangedEnum.Changed, message.Result);
        await Shell.Current.Navigation.PopAsync();

        // Archived clients leave the default list, so the count drops from 2 to 0.
        await Taps.RunAndConfirmAsync(clients.ArchiveSelectionCommand);
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == 0));
        Assert.All(await new ClientDao().GetAllAsync(), client => Assert.False(client.IsEnabled));
        filter = await ShowFilterAsync(list);
        // Including archived clients in the filter brings both back.
        filter.IncludeDisabled = true;
        await CloseFilterAsync(list, 2);

        await AppSession.RunAsync(clients.SelectAllCommand);
        // Deleting this selection shows a popup with several buttons, not an OK/Cancel one, so
        // Taps.RunAndConfirmAsync cannot answer it; the button is found by its DeleteAnyway label.
        var deleting = AppSession.RunAsync(clients.DeleteSelectionCommand);
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<_PopupMultipleButtons>() != null, 10));
        ((Layout)AppSession.Popup<_PopupMultipleButtons>().Content).Children.OfType<Button>().Single(button => button.Text == Resources_Strings.Generic_DeleteAnyway).SendClicked();
        await deleting;
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == 0));
        Assert.All(await new ClientDao().GetAllAsync(), client => Assert.True(client.IsDeleted));
        NoError();
    }

    // Create a dog for an existing and for a new client, list/search/filter, detail with vaccine/licence ticked,
    // edit, levels, reservation history, archive/unarchive, delete, add a dog from the client's page
    [Fact]
    public async Task Dog_Create_List_Detail_Edit_Levels_Archive_Delete()
    {
        var session = await LoggedInAsync();
        var clients = await OpenClientsAsync();
        // Anna is created without a dog, so the dog list starts empty.
        await CreateClientAsync(clients, "Anna", "Martin", null, offer: null);
        await Shell.Current.GoToAsync("//tabRoute/DogsPage");
        var dogsPage = await AppSession.WaitForPageAsync<DogsPageViewModel>();
        var dogs = dogsPage.DogsViewModel;

        // The dog wizard's first step asks whether the owner is an existing or a new client.
        var wizard = await StartCreateDogAsync(dogs);
        await AppSession.RunAsync(wizard.ExistsClientViewModel.ExistingClientCommand);
        // Step 2 lists the existing clients; Anna is the only one.
        Assert.True(await AppStart.WaitForAsync(() => wizard.CurrentStep == 2 && wizard.SelectClientViewModel.ClientsViewModel.ClientCount == 1));
        await AppSession.RunAsync(wizard.SelectClientViewModel.ClientClickedCommand, wizard.SelectClientViewModel.ClientsViewModel.Clients[0]);
        await FinishCreateDogAsync(wizard, dogs, "Rex", 1);
        wizard = await StartCreateDogAsync(dogs);
        // Choosing a new client makes step 2 a client form instead of a client list.
        await AppSession.RunAsync(wizard.ExistsClientViewModel.NewClientCommand);
        Assert.True(await AppStart.WaitForAsync(() => wizard.CurrentStep == 2));
        wizard.EditClientViewModel.FirstName.Value = "Bob";
        wizard.EditClientViewModel.LastName.Value = "Durand";
        await AppSession.RunAsync(wizard.GoToNextCommand);
        await FinishCreateDogAsync(wizard, dogs, "Bella", 2);
        // The second dog created Bob as a new client, giving two clients in all.
        Assert.Equal(2, (await new ClientDao().GetAllAsync()).Count);

        dogs.SearchText = "Bel";
        await AppSession.RunAsync(dogs.SearchCommand, dogs.SearchText);
        Assert.True(await AppStart.WaitForAsync(() => dogs.DogCount == 1));
        await AppSession.RunAsync(dogs.ClearFilterCommand);
        Assert.True(await AppStart.WaitForAsync(() => dogs.DogCount == 2));

        _ = AppSession.RunAsync(dogsPage.DogClickedCommand, dogs.Dogs.Single(dog => dog.Name.Contains("Rex")));
        var dog = await AppSession.WaitForPageAsync<DogViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => dog.IsInitialized));
        Assert.Contains("Martin", dog.ClientOwnerFullName);
        // Ticking the vaccine and licence boxes is expected to reach the database without a save;
        // DogDao is polled for both flags.
        dog.VaccineChecked = true;
        dog.LicenseChecked = true;
        Assert.True(await AppStart.WaitForAsync(() => new DogDao().FindAsync(dog.DogId).Result is { VaccineChecked: true, LicenseChecked: true }));

        _ = AppSession.RunAsync(dog.ModifyCommand);
        var edit = await AppSession.WaitForPageAsync<EditDogPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => edit.EditDogViewModel.Name.Value == "Rex"));
        edit.EditDogViewModel.Name.Value = "Rexy";
        await AppSession.RunAsync(edit.SaveCommand);
        // The detail view model shows the new name after the edit page saves.
        Assert.True(await AppStart.WaitForAsync(() => dog.Name == "Rexy"));

        // A level recorded appears in the history, beside the previous one, which can then be deleted
        string firstLevel = dog.LevelName;
        _ = AppSession.RunAsync(dog.AddLevelCommand);
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<PopupEditDogLevelViewModel>()?.IsInitialized == true));
        var level = AppSession.Popup<PopupEditDogLevelViewModel>();
        // The last level in the list is recorded; the history then holds it and the level the dog
        // had before.
        level.SelectedLevel = level.Levels.Last();
        await AppSession.RunAsync(level.ModifyCommand);
        // Waits both for the new level name and for the detail to stop being busy before opening
        // the history.
        Assert.True(await AppStart.WaitForAsync(() => dog.LevelName == level.Levels.Last().Value.Name && !dog.IsBusy));
        await AppSession.RunAsync(dog.ShowLevelHistoryCommand);
        var history = AppSession.Popup<PopupDogLevelHistoryViewModel>();
        Assert.Equal(2, history.DogLevels.Count);
        // Only one history entry can be deleted, the earlier one; the test expects it to carry the
        // level the dog started with.
        var previous = history.DogLevels.Single(item => item.CanDelete);
        Assert.Equal(firstLevel, previous.LevelName);
        await Taps.RunAndConfirmAsync(previous.DeleteCommand);
        Assert.True(previous.IsDeleted);
        await AppSession.RunAsync(history.CloseCommand);
        // After that deletion, one level remains for the dog in the local database.
        Assert.Single(await new DogService().GetAllDogLevelsByDogIdAsync(dog.DogId, true));

        await AppSession.RunAsync(dog.ShowReservationHistoryCommand);
        Assert.Empty(AppSession.Popup<PopupReservationHistoryViewModel>().Reservations);
        await AppSession.RunAsync(AppSession.Popup<PopupReservationHistoryViewModel>().CloseCommand);

        await Taps.RunAndConfirmAsync(dog.ArchiveUnarchiveCommand);
        Assert.False((await new DogDao().FindAsync(dog.DogId)).IsEnabled);
        await Taps.RunAndConfirmAsync(dog.ArchiveUnarchiveCommand);
        Assert.True((await new DogDao().FindAsync(dog.DogId)).IsEnabled);
        await Taps.RunAndConfirmAsync(dog.DeleteCommand);
        await AppSession.WaitForPageAsync<DogsPageViewModel>();
        // Rex is deleted, so only Bella remains in the dog list.
        Assert.True(await AppStart.WaitForAsync(() => dogs.DogCount == 1));
        Assert.True((await new DogDao().FindAsync(dog.DogId)).IsDeleted);

        await AppSession.RunAsync(dogsPage.SelectAllCommand);
        await Taps.RunAndConfirmAsync(dogsPage.ArchiveSelectionCommand);
        // Archived dogs leave the default dog list, so archiving Bella empties it.
        Assert.True(await AppStart.WaitForAsync(() => dogs.DogCount == 0));

        // The client's page adds a dog
        clients = await OpenClientsAsync();
        // Anna and Bob from the dog wizards are both in the client list.
        await AppStart.WaitForAsync(() => clients.ClientsViewModel.ClientCount == 2);
        var client = await OpenClientAsync(clients, clients.ClientsViewModel.Clients.IndexOf(clients.ClientsViewModel.Clients.Single(c => c.FullName.Contains("Martin"))));
        _ = AppSession.RunAsync(client.AddDogCommand);
        var add = await AppSession.WaitForPageAsync<EditDogPageViewModel>();
        // Waits for the level list to load, since Levels[0] is read from it next.
        Assert.True(await AppStart.WaitForAsync(() => add.EditDogViewModel.Levels != null));
        add.EditDogViewModel.Name.Value = "Max";
        add.EditDogViewModel.Level = add.EditDogViewModel.Levels[0];
        await AppSession.RunAsync(add.SaveCommand);
        // Rex was deleted, so Max is Anna's only dog.
        Assert.True(await AppStart.WaitForAsync(() => client.Dogs?.Count == 1));
        Assert.True(await AppStart.WaitForAsync(() => session.Store.Alive<DogDto>(session.OrganisationId).Any(d => d.Name == "Max")));
        NoError();
    }

    /// <summary>
    /// Starts the dog wizard without awaiting its command and returns once the wizard page is
    /// initialized.
    /// </summary>
    private static async Task<CreateDogViewModel> StartCreateDogAsync(DogsViewModel dogs)
    {
        _ = AppSession.RunAsync(dogs.CreateDogCommand);
        var wizard = await AppSession.WaitForPageAsync<CreateDogViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => wizard.IsInitialized));
        return wizard;
    }

    /// <summary>
    /// Continues the dog wizard from step 2 after the owner is chosen: step 3 is the dog form, the
    /// next step is passed without input, and the run from step 5 saves and returns to the dog
    /// list; count is the expected total number of dogs.
    /// </summary>
    private static async Task FinishCreateDogAsync(CreateDogViewModel wizard, DogsViewModel dogs, string name, int count)
    {
        await AppSession.RunAsync(wizard.GoToNextCommand);
        // Passing step 2 requires an owner to have been chosen or entered beforehand.
        Assert.Equal(3, wizard.CurrentStep);
        wizard.EditDogViewModel.Name.Value = name;
        wizard.EditDogViewModel.Level = wizard.EditDogViewModel.Levels[0];
        await AppSession.RunAsync(wizard.GoToNextCommand);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        Assert.Equal(5, wizard.CurrentStep);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        await AppSession.WaitForPageAsync<DogsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => dogs.DogCount == count));
    }

    /// <summary>
    /// The command that shows the filter popup is kept running in filtering; CloseFilterAsync
    /// awaits it after closing the popup, so calling ShowFilterAsync twice without closing would
    /// lose the first task.
    /// </summary>
    private static async Task<ClientFilterViewModel> ShowFilterAsync(ClientsViewModel list)
    {
        filtering = AppSession.RunAsync(list.ShowFilterCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopupFilterPage>() != null);
        // The view model is reached through the filter view placed inside the popup, not through
        // the popup's own binding context.
        return ((ClientFilterView)FilterView()).ViewModel;
    }

    /// <summary>
    /// Set only by ShowFilterAsync and awaited only by CloseFilterAsync.
    /// </summary>
    private static Task filtering;

    // The filter view the popup shows (its x:Name field contentView)
    private static View FilterView() => ((ContentView)typeof(_PopupFilterPage).GetField("contentView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(AppSession.Popup<_PopupFilterPage>())).Content;

    /// <summary>
    /// Closes the filter popup, lets the show command finish, then waits until the list has both
    /// the expected count and stopped being busy, so a count read mid-refresh is not taken.
    /// </summary>
    private static async Task CloseFilterAsync(ClientsViewModel list, int expectedCount)
    {
        await AppSession.RunAsync(AppSession.Popup<_PopupFilterPage>().CloseCommand);
        await filtering;
        Assert.True(await AppStart.WaitForAsync(() => list.ClientCount == expectedCount && !list.IsBusy));
    }

    // A required field left empty refuses the step with the field's message; a client past the free quota is locked and doesn't open
    [Fact]
    public async Task RequiredField_IsRefused_And_ClientPastTheFreeQuota_IsLocked()
    {
        // With a free quota of one client, the second client created pushes the account past it.
        var session = await LoggedInAsync(freeClientCount: 1);
        var clients = await OpenClientsAsync();
        var wizard = await StartCreateClientAsync(clients);
        wizard.EditClientViewModel.LastName.Value = "Martin";
        // With the first name empty, the wizard stays on step 1 and puts the required-field
        // message on that field.
        await AppSession.RunAsync(wizard.GoToNextCommand);
        Assert.Equal(1, wizard.CurrentStep);
        Assert.Contains(string.Format(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError, Resources_Strings.FieldLabel_Clients_FirstName), wizard.EditClientViewModel.FirstName.Errors);
        Assert.Empty(await new ClientDao().GetAllAsync());
        // Pops the wizard directly, without the back button, so no leave confirmation is shown.
        await Shell.Current.Navigation.PopAsync();

        await CreateClientAsync(clients, "Anna", "Martin", null);
        await CreateClientAsync(clients, "Bob", "Durand", null);
        await AppSession.RunAsync(clients.RefreshCommand);
        // After a refresh, exactly one of the two clients is locked; the test expects it to be
        // Anna.
        Assert.True(await AppStart.WaitForAsync(() => clients.ClientsViewModel.Clients.Count(client => client.IsLocked) == 1));
        var anna = clients.ClientsViewModel.Clients.Single(client => client.FullName.Contains("Anna"));
        Assert.True(anna.IsLocked);
        // Tapping a locked client shows a popup with a banner instead of opening the detail;
        // cancelling it leaves the client list shown.
        var opening = AppSession.RunAsync(clients.ClientClickedCommand, anna);
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancelWithBanner>() != null, 10));
        await AppSession.RunAsync(AppSession.Popup<_PopupOkCancelWithBanner>().CancelCommand);
        await opening;
        Assert.Null(AppSession.Page<ClientViewModel>());
        // The client that is not locked opens normally.
        await OpenClientAsync(clients, clients.ClientsViewModel.Clients.IndexOf(clients.ClientsViewModel.Clients.Single(client => client.FullName.Contains("Bob"))));
        NoError();
    }

    /// <summary>
    /// Sets the server's free client quota before the app starts; 10 leaves the other tests far
    /// below it.
    /// </summary>
    private static Task<AppSession> LoggedInAsync(int freeClientCount = 10) => AppSession.LoggedInAsync(settings => settings.FreeAccountMaxCustomerCount = freeClientCount);


    /// <summary>
    /// Looks only at the popup on top of the stack, so an exception popup hidden under another
    /// popup would not be seen.
    /// </summary>
    private static void NoError() => Assert.Null(AppSession.Popup<_PopUpExceptionView>());

    /// <summary>
    /// Navigates to the clients tab by absolute route, whatever page is shown before.
    /// </summary>
    private static async Task<ClientsPageViewModel> OpenClientsAsync()
    {
        await Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        return await AppSession.WaitForPageAsync<ClientsPageViewModel>();
    }

    /// <summary>
    /// Walks the client wizard: step 1 client fields, step 2 dog (a null dogName skips it), step 3
    /// offers, where offer indexes ShoppingItems and null adds none, step 4 asserted, then a last
    /// step that saves. It returns once the list count grows by one from the count read at the
    /// start.
    /// </summary>
    private static async Task CreateClientAsync(ClientsPageViewModel clients, string firstName, string lastName, string dogName, int? offer = 0, string email = null)
    {
        int count = clients.ClientsViewModel.ClientCount;
        var wizard = await StartCreateClientAsync(clients);
        wizard.EditClientViewModel.FirstName.Value = firstName;
        wizard.EditClientViewModel.LastName.Value = lastName;
        wizard.EditClientViewModel.Email.Value = email;
        await AppSession.RunAsync(wizard.GoToNextCommand);
        wizard.EditDogViewModel.Name.Value = dogName;
        // A level is set even when the dog step is skipped.
        wizard.EditDogViewModel.Level = wizard.EditDogViewModel.Levels[0];
        await AppSession.RunAsync(dogName == null ? wizard.SkipStep2Command : wizard.GoToNextCommand);
        if (offer.HasValue)
            await AppSession.RunAsync(wizard.ShoppingListViewModel.ShoppingItems[offer.Value].AddCommand);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        Assert.Equal(4, wizard.CurrentStep);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => clients.ClientsViewModel.ClientCount == count + 1));
    }

    /// <summary>
    /// The create menu is a popup opened by a command that is not awaited; its CreateClientCommand
    /// opens the wizard, which is returned once initialized.
    /// </summary>
    private static async Task<CreateClientViewModel> StartCreateClientAsync(ClientsPageViewModel clients)
    {
        _ = AppSession.RunAsync(clients.ShowClientMenuCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<MenuCreatePopupPage>() != null);
        await AppSession.RunAsync(AppSession.Popup<MenuCreatePopupPage>().CreateClientCommand);
        var wizard = await AppSession.WaitForPageAsync<CreateClientViewModel>();
        await AppStart.WaitForAsync(() => wizard.IsInitialized);
        return wizard;
    }

    /// <summary>
    /// index refers to the list's current order, so callers find the client by name before passing
    /// its index.
    /// </summary>
    private static async Task<ClientViewModel> OpenClientAsync(ClientsPageViewModel clients, int index)
    {
        _ = AppSession.RunAsync(clients.ClientClickedCommand, clients.ClientsViewModel.Clients[index]);
        var client = await AppSession.WaitForPageAsync<ClientViewModel>();
        await AppStart.WaitForAsync(() => client.IsInitialized);
        return client;
    }
}
