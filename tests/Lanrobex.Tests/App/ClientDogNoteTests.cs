using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Dog;
using Lanrobex.App.ViewModels.Clients.Detail;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Notes.Detail;
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.App.ViewModels.Reservations.List;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class ClientDogNoteTests
{
    // D2 D3 D4 D7 D10 D12 D13 D5 D6
    [Fact]
    public async Task Client_Create_Detail_Edit_Contact_Notes_Archive_Delete()
    {
        var session = await LoggedInAsync();
        var clients = await OpenClientsAsync();
        await CreateClientAsync(clients, "Anna", "Martin", "Rex");
        Assert.Single(clients.ClientsViewModel.Clients);
        Assert.True(await AppStart.WaitForAsync(() => session.Store.Alive<ClientDto>(session.OrganisationId).Any(c => c.LastName == "Martin")));

        var client = await OpenClientAsync(clients, 0);
        Assert.Contains("Martin", client.FullName);
        Assert.Single(client.Dogs);

        _ = AppSession.RunAsync(client.ModifyCommand);
        var edit = await AppSession.WaitForPageAsync<EditClientPageViewModel>();
        await AppStart.WaitForAsync(() => edit.EditClientViewModel.LastName.Value == "Martin");
        edit.EditClientViewModel.Phone1.Value = "0601020304";
        edit.EditClientViewModel.Email.Value = "anna@example.com";
        edit.EditClientViewModel.City.Value = "Lyon";
        await AppSession.RunAsync(edit.SaveCommand);
        await AppStart.WaitForAsync(() => client.City == "Lyon");
        Assert.Equal("anna@example.com", client.Email);

        foreach (var command in new[] { client.Phone1Command, client.SendSMS1Command, client.EmailCommand, client.AddressCommand })
            await AppSession.RunAsync(command);
        NoError();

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
        notes.Notes[0].IsReminded = false;
        await AppStart.WaitForAsync(() => !new NoteDao().GetAllAsync().Result.Single().IsReminded);

        _ = AppSession.RunAsync(notes.Notes[0].NoteClickedCommand);
        note = await AppSession.WaitForPageAsync<NoteViewModel>();
        await AppStart.WaitForAsync(() => note.Text.Value == "Works well on the leash");
        note.Text.Value = "Works well";
        await AppSession.RunAsync(note.SaveCommand);
        notes = await AppSession.WaitForPageAsync<NoteListViewModel>();
        Assert.Equal("Works well", (await new NoteDao().GetAllAsync()).Single().Text);
        _ = AppSession.RunAsync(notes.Notes[0].NoteClickedCommand);
        note = await AppSession.WaitForPageAsync<NoteViewModel>();
        await AppStart.WaitForAsync(() => note.ShowActions);
        await ConfirmAsync(note.DeleteCommand);
        await AppSession.WaitForPageAsync<NoteListViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => notes.Notes.Count == 0));
        Assert.True((await new NoteDao().GetAllAsync()).Single().IsDeleted);
        await Shell.Current.Navigation.PopAsync();

        // Archiving the client archives its dogs; unarchiving brings them back
        var dogDao = new DogDao();
        await ConfirmAsync(client.ArchiveUnarchiveCommand);
        Assert.False(client.IsEnabled);
        Assert.False((await dogDao.GetAllAsync()).Single().IsEnabled);
        await ConfirmAsync(client.ArchiveUnarchiveCommand);
        Assert.True((await dogDao.GetAllAsync()).Single().IsEnabled);

        // Deleting the client deletes its dogs and memberships
        await ConfirmAsync(client.DeleteCommand);
        await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => clients.ClientsViewModel.ClientCount == 0));
        Assert.All(await dogDao.GetAllAsync(), dog => Assert.True(dog.IsDeleted));
        Assert.All(await new MembershipDao().GetAllAsync(), membership => Assert.True(membership.IsDeleted));
        NoError();
    }

    // The levels the server seeds carry no image, while every level has one (LevelDto.OrganisationImageId): give each its image before the login sync.
    private static async Task<AppSession> LoggedInAsync()
    {
        var session = await AppSession.StartServerAsync();
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await session.RegisterAsync();
        foreach (var level in session.Store.Alive<LevelDto>(session.OrganisationId).Where(level => level.OrganisationImageId == Guid.Empty))
        {
            var image = session.Store.Upsert(session.OrganisationId, new OrganisationImageDto { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, ImageContentTypeEnum = ImageContentTypeEnum.DogLevel, ImageBase64 = Png, IsEnabled = true });
            session.Store.Update<LevelDto>(session.OrganisationId, level.Id, dto => dto.OrganisationImageId = image.Id);
        }
        await session.LoginAsync();
        return session;
    }

    private const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==";

    // Runs a command that asks for a confirmation, and confirms
    private static async Task ConfirmAsync(System.Windows.Input.ICommand command)
    {
        var running = AppSession.RunAsync(command);
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<_PopupOkCancel>() != null, 10));
        await AppSession.RunAsync(AppSession.Popup<_PopupOkCancel>().OkCommand);
        await running;
    }

    private static void NoError() => Assert.Null(AppSession.Popup<_PopUpExceptionView>());

    private static async Task<ClientsPageViewModel> OpenClientsAsync()
    {
        await Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        return await AppSession.WaitForPageAsync<ClientsPageViewModel>();
    }

    private static async Task CreateClientAsync(ClientsPageViewModel clients, string firstName, string lastName, string dogName)
    {
        int count = clients.ClientsViewModel.ClientCount;
        _ = AppSession.RunAsync(clients.ShowClientMenuCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<MenuCreatePopupPage>() != null);
        await AppSession.RunAsync(AppSession.Popup<MenuCreatePopupPage>().CreateClientCommand);
        var wizard = await AppSession.WaitForPageAsync<CreateClientViewModel>();
        await AppStart.WaitForAsync(() => wizard.IsInitialized);
        wizard.EditClientViewModel.FirstName.Value = firstName;
        wizard.EditClientViewModel.LastName.Value = lastName;
        await AppSession.RunAsync(wizard.GoToNextCommand);
        wizard.EditDogViewModel.Name.Value = dogName;
        wizard.EditDogViewModel.Level = wizard.EditDogViewModel.Levels[0];
        await AppSession.RunAsync(dogName == null ? wizard.SkipStep2Command : wizard.GoToNextCommand);
        await AppSession.RunAsync(wizard.ShoppingListViewModel.ShoppingItems[0].AddCommand);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        Assert.Equal(4, wizard.CurrentStep);
        await AppSession.RunAsync(wizard.GoToNextCommand);
        await AppSession.WaitForPageAsync<ClientsPageViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => clients.ClientsViewModel.ClientCount == count + 1));
    }

    private static async Task<ClientViewModel> OpenClientAsync(ClientsPageViewModel clients, int index)
    {
        _ = AppSession.RunAsync(clients.ClientClickedCommand, clients.ClientsViewModel.Clients[index]);
        var client = await AppSession.WaitForPageAsync<ClientViewModel>();
        await AppStart.WaitForAsync(() => client.IsInitialized);
        return client;
    }
}
