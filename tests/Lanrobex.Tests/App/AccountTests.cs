/*
 * End-to-end scenarios that drive the app's view models, popups and services against a test server
 * and its in-memory store. Each scenario checks the store and the local database afterwards. They
 * cover registration and email validation by app link, refused input and passwords, logout and
 * password reset, acting as another registered trainer, the account page, and client sync between
 * devices, including an edit made while a sync is in flight. The AppSession, AppStart and Taps
 * helpers start the app, wait for pages and popups, and run commands.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Database;
using Lanrobex.App.Database.Account;
using Lanrobex.App.Database.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Client;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Account;
using Lanrobex.App.ViewModels.Authentication;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Account;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.Domain.Enum;
using Xunit;

namespace Lanrobex.Tests.App;

/// <summary>
/// Tests in one xUnit collection never run in parallel, which the shared static app, Shell,
/// messenger and database require.
/// </summary>
[Collection("App")]
public class AccountTests
{
    [Fact]
    public async Task Register_ResendTheValidation_ValidateByAppLink_ThenLogIn_LandsOnThePlanning_AfterTheDataLoadingSync()
    {
        var session = await AppSession.RegisteredAsync();

        var registerCompleted = await AppSession.WaitForPageAsync<RegisterCompletedViewModel>();
        await AppSession.RunAsync(registerCompleted.SendAgainCommand);
        Assert.True(registerCompleted.SendSuccess);
        // Two mails: the one sent on registration and the resent one.
        Assert.Equal(2, session.Store.Mails.Count(mail => mail.To == session.Email));

        // The link with an extra character must be refused and must leave EmailConfirmed false.
        Lanrobex.App.App.CurrentApp.OnAppLinkRequestReceived(session.Store.Mails.Last().Link + "0");
        var refused = await AppSession.WaitForPageAsync<EmailValidatedViewModel>();
        Assert.True(await AppStart.WaitForAsync(() => refused.IsFailed));
        Assert.Contains(Resources_Strings.EmailValidated_DescriptionError, refused.ErrorMessage);
        Assert.False(session.Store.Find<UserDto>(session.OrganisationId, session.User.User.Id).EmailConfirmed);

        await AppSession.RunAsync(refused.GoToConnectionCommand);

        Lanrobex.App.App.CurrentApp.OnAppLinkRequestReceived(session.Store.Mails.Last().Link);
        Assert.True(await AppStart.WaitForAsync(() => AppSession.Page<EmailValidatedViewModel>()?.IsSuccess == true));
        var emailValidated = AppSession.Page<EmailValidatedViewModel>();
        Assert.True(session.Store.Find<UserDto>(session.OrganisationId, session.User.User.Id).EmailConfirmed);
        await AppSession.RunAsync(emailValidated.GoToConnectionCommand);

        await session.LoginAsync();

        Assert.StartsWith("//tabRoute/PlanningPage", AppStart.Location);
        // The data-loading sync brought the organisation's seeded content and stored where the next sync starts from
        var syncInfo = await new SyncInfoDao().GetSingletonAsync();
        // The data-loading sync stored the store's current row version, as a string, as where the
        // next sync starts from.
        Assert.Equal(session.Store.RowVersion.ToString(), syncInfo.MaxRowVersion);
        // Five activities arrive through ApplySyncResponseAsync, matching the content the store
        // seeds for the organisation.
        Assert.Equal(5, (await new Lanrobex.App.Database.OrganisationData.ActivityDao().GetAllAsync()).Count);
    }

    [Fact]
    public async Task Register_RefusesAnInvalidEmail_AndADifferentConfirmation_WithoutCallingTheServer()
    {
        var session = await AppSession.StartedAsync();
        var register = await AppSession.OpenRegisterAsync();

        register.Email.Value = "not-an-email";
        register.Password.Value = register.ConfirmPassword.Value = session.Password;
        await AppSession.RunAsync(register.RegisterCommand);
        Assert.False(register.Email.IsValid);

        register.Email.Value = "someone@example.com";
        // The confirmation differs by one character, so it fails validation.
        register.ConfirmPassword.Value = session.Password + "?";
        await AppSession.RunAsync(register.RegisterCommand);
        Assert.False(register.ConfirmPassword.IsValid);

        // No user exists in the store, which shows the two refused attempts never reached the
        // server.
        Assert.Empty(session.Store.UsersByEmail);
        Assert.Same(register, AppSession.Page<RegisterViewModel>());
    }

    [Fact]
    public async Task AWrongPassword_IsRefused_WithTheAppsMessage()
    {
        var session = await AppSession.RegisteredAsync();
        await AppSession.RunAsync(AppSession.Page<RegisterCompletedViewModel>().GoBackToLoginCommand);

        var login = await AppSession.WaitForPageAsync<LoginViewModel>();
        login.Email.Value = session.Email;
        login.Password.Value = "not the password";
        await AppSession.RunAsync(login.SignInCommand);

        await AppStart.WaitForAsync(() => AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>() != null, 5);
        Assert.Equal(Resources_Strings.Login_Validation_Failed, AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>()?.PopUpBody);
        Assert.Equal("//LoginPage", AppStart.Location);
    }

    [Fact]
    public async Task LogOut_TheFingerprintDeclines_ForgotAndResetThePasswordByAppLink_ThenLogInWithTheNewOne()
    {
        var session = await AppSession.LoggedInAsync();

        await Taps.RunAndConfirmAsync(AppShellViewModel.Current.LogoutCommand);
        Assert.StartsWith("//LoginPage", AppStart.Location);
        // Logging out empties the saved token but keeps the ConnectedUserInfo row.
        Assert.True(string.IsNullOrEmpty((await new ConnectedUserInfoDao().GetSingletonAsync()).JwtToken));

        var login = await AppSession.WaitForPageAsync<LoginViewModel>();
        // The fingerprint sign-in declines, so the app stays on the login page.
        await AppSession.RunAsync(login.SignInWithFingerprintCommand);
        Assert.StartsWith("//LoginPage", AppStart.Location);

        await AppSession.RunAsync(login.PasswordForgottenCommand);
        var forgot = await AppSession.WaitForPageAsync<ForgotPasswordViewModel>();
        forgot.Email.Value = session.Email;
        await AppSession.RunAsync(forgot.SendPasswordResetLinkCommand);
        Assert.True(forgot.IsSentSuccessfully);

        Lanrobex.App.App.CurrentApp.OnAppLinkRequestReceived(session.Store.Mails.Last(mail => mail.Link.Contains("resetPassword")).Link);
        var reset = await AppSession.WaitForPageAsync<ResetPasswordViewModel>();
        reset.Password.Value = reset.ConfirmPassword.Value = "N3wPassw0rd!";
        await AppSession.RunAsync(reset.ResetPasswordCommand);
        Assert.True(reset.IsSuccess, reset.ErrorMessage);
        await AppSession.RunAsync(reset.GoToConnectionCommand);

        await session.LoginAsync("N3wPassw0rd!");
        Assert.StartsWith("//tabRoute/PlanningPage", AppStart.Location);
    }

    [Fact]
    public async Task ADataManager_ActsAsAnotherRegisteredTrainer_WithThatTrainersData()
    {
        // The second account registered below uses an email listed in AdministratorEmails.
        var session = await AppSession.RegisteredAsync(settings => settings.AdministratorEmails = "boss@school.test");
        var trainer = session.User;
        var client = session.Store.Upsert(trainer.User.OrganisationId, new ClientDto { Id = Guid.NewGuid(), OrganisationId = trainer.User.OrganisationId, LastName = "Martin", IsEnabled = true, CreationDate = DateTimeOffset.Now });
        await session.RegisterAsync("boss@school.test");

        await session.LoginAsync(actAsEmail: trainer.User.Email);

        Assert.StartsWith("//tabRoute/PlanningPage", AppStart.Location);
        // After acting as the trainer, the saved connected user is the trainer, and the sync
        // brought that trainer's client.
        Assert.Equal(trainer.User.Id, (await new ConnectedUserInfoDao().GetSingletonAsync()).UserId);
        Assert.Equal("Martin", (await new ClientDao().FindAsync(client.Id))?.LastName);
    }

    [Fact]
    public async Task TheAccountPage_ShowsNoSubscription_EditsTheProfile_OpensBillingAndPricing_AndDeletesTheAccount()
    {
        var session = await AppSession.LoggedInAsync();

        await AppSession.RunAsync(((FlyoutHeaderViewModel)((BindableObject)Shell.Current.FlyoutHeader).BindingContext).PressedCommand);
        var account = await AppSession.WaitForPageAsync<AccountViewModel>();
        await AppStart.WaitForAsync(() => account.IsInitialized);
        Assert.False(account.IsSubscribed);
        Assert.False(account.SomeoneElseInOrganisationHasSubscriptionInAction);

        account.UserName.Value = "Alice Trainer";
        await AppSession.RunAsync(account.UpdateAccountCommand);
        Assert.Equal("Alice Trainer", session.Store.Find<UserDto>(session.OrganisationId, session.User.User.Id).UserName);
        Assert.Equal("Alice Trainer", (await new AccountDao().GetSingletonAsync()).UserUserName);

        string opened = await Taps.DeviceOutputAsync(async () =>
        {
            await AppSession.RunAsync(account.ManageBillingInformationCommand);
            await AppSession.RunAsync(account.GoToPricingCommand);
        });
        // Both device launches open pages on the test server's first URL.
        Assert.Contains($"{session.Server.Urls.First()}/billing/", opened);
        Assert.Contains($"{session.Server.Urls.First()}/pricing?token=", opened);

        var deleting = AppSession.RunAsync(account.ShowDeleteAccountCommand);
        await AppStart.WaitForAsync(() => AppSession.Popup<_PopUpDeleteAccount>() != null);
        var popup = AppSession.Popup<_PopUpDeleteAccount>();
        var phrase = popup.Descendants().OfType<BorderedEntry>().Single();
        var delete = popup.Descendants().OfType<Button>().Single(button => button.Text == Resources_Strings.DeleteAccount_DeleteButtonText);
        phrase.ValidatableText.Value = "nope";
        delete.SendClicked();
        // A phrase other than GOODBYE keeps the delete button disabled and the popup open.
        Assert.False(delete.IsEnabled);
        Assert.Same(popup, AppSession.Popup<_PopUpDeleteAccount>());
        phrase.ValidatableText.Value = PopUpDeleteAccountViewModel.GOODBYE;
        delete.SendClicked();
        await AppStart.WaitForAsync(() => AppSession.Popup<Lanrobex.App.Views._PopupOkCancel>() != null);
        await AppSession.RunAsync(AppSession.Popup<Lanrobex.App.Views._PopupOkCancel>().OkCommand);
        await deleting;
        Assert.False(session.Store.UsersByEmail.ContainsKey(session.Email));
        Assert.True(await AppStart.WaitForAsync(() => AppStart.Location.StartsWith("//LoginPage"), 10));
    }

    [Fact]
    public async Task AClientSavedOnOneDevice_IsPushed_AndArrivesOnASecondDevicesSync()
    {
        var session = await AppSession.LoggedInAsync();
        // Saved as a pending insert, the way a local edit is stored before its push.
        var client = new ClientEntity { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, FirstName = "Jane", LastName = "Doe", Phone1 = "0601020304", IsEnabled = true, HasPendingInsert = true, CreationDate = DateTime.Now };

        await IoC.Resolve<IClientService>().SaveAsync(new ClientChange(client));

        Assert.Equal("Doe", session.Store.Find<ClientDto>(session.OrganisationId, client.Id)?.LastName);
        var saved = await new ClientDao().FindAsync(client.Id);
        // The push succeeded, so taskOnPushSuccessful cleared both pending flags.
        Assert.False(saved.HasPendingInsert || saved.HasPendingUpdate);

        // A fresh data folder stands for a second device that has never synced.
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await AppSession.SkipOnBoardingAsync();
        await session.LoginAsync();

        Assert.Equal("Jane", (await new ClientDao().FindAsync(client.Id))?.FirstName);
    }

    [Fact]
    public async Task TheSyncBar_PushesOfflineChanges_PullToRefreshAndTheTimer_BringTheServersRows()
    {
        // MinSyncDelayInSec of 1 lets the timer sync below happen within the wait.
        var session = await AppSession.LoggedInAsync(settings => settings.MinSyncDelayInSec = 1);
        var states = new List<SyncStateChanged>();
        // The list itself is the weak recipient and stays referenced by the test until the end.
        WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(states, (recipient, message) => states.Add(message.Value));
        // A client saved while the push could not reach the server: still pending
        var offline = new ClientEntity { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, LastName = "Offline", Phone1 = "0601020304", IsEnabled = true, HasPendingInsert = true, CreationDate = DateTime.Now };
        // Written directly through the DAO, so no push runs and the row stays pending.
        await new ClientDao().InsertOrReplaceAsync(offline);

        await AppSession.RunAsync(SyncBarViewModel.Current.SyncCommand);

        Assert.NotNull(session.Store.Find<ClientDto>(session.OrganisationId, offline.Id));
        Assert.False((await new ClientDao().FindAsync(offline.Id)).HasPendingInsert);
        Assert.Equal(SyncStateEnum.NoPendingChanges, states.Last().NewState.SyncStateEnum);

        // Renamed, then edited again while the sync pushing the new name is under way (the server holds the request):
        // the second edit is kept and pushed by the next sync
        using (var held = new ManualResetEventSlim())
        using (var release = new ManualResetEventSlim())
        {
            // A thread holds the store's Gate lock, so the server cannot answer the sync request
            // until release is set.
            new Thread(() => { lock (session.Store.Gate) { held.Set(); release.Wait(); } }).Start();
            held.Wait();
            offline.LastName = "Renamed";
            await new ClientDao().InsertOrReplaceAsync(offline);
            var syncing = AppSession.RunAsync(SyncBarViewModel.Current.SyncCommand);
            await AppStart.WaitForAsync(() => states.Last().NewState.SyncStateEnum == SyncStateEnum.Synchronizing);
            // Gives the sync time to read its push data, which still carries "Renamed", before the
            // next edit.
            await Task.Delay(1000);
            offline.LastName = "Edited";
            // Stored after the push data was read, so ClearPendingChangesAsync sees different JSON
            // and writes this edit back after the server's rows.
            await new ClientDao().InsertOrReplaceAsync(offline);
            release.Set();
            await syncing;
        }
        // The server's copy named "Renamed" did not replace the later local edit, and the next
        // sync pushes "Edited".
        Assert.Equal("Edited", (await new ClientDao().FindAsync(offline.Id)).LastName);
        await AppSession.RunAsync(SyncBarViewModel.Current.SyncCommand);
        Assert.Equal("Edited", session.Store.Find<ClientDto>(session.OrganisationId, offline.Id).LastName);

        // Writes a client straight into the server store, so it can reach the device only through
        // a pull.
        ClientDto Written(string name) => session.Store.Upsert(session.OrganisationId, new ClientDto { Id = Guid.NewGuid(), OrganisationId = session.OrganisationId, LastName = name, Phone1 = "0601020304", IsEnabled = true, CreationDate = DateTimeOffset.Now });
        var fromServer = Written("Pulled");
        await Shell.Current.GoToAsync("//tabRoute/ClientsPage");
        await AppSession.RunAsync((await AppSession.WaitForPageAsync<ClientsPageViewModel>()).RefreshCommand);
        Assert.NotNull(await new ClientDao().FindAsync(fromServer.Id));

        var byTimer = Written("Timer");
        // No command runs here; only the automatic timer sync can bring this row within the wait.
        Assert.True(await AppStart.WaitForAsync(() => new ClientDao().FindAsync(byTimer.Id).Result != null, 20));

        // A sync error's details are read in a popup that closes, and does not close the app
        IoC.Resolve<Lanrobex.App.Services.SyncAutomate.ISyncAutomateService>().StopSyncingAutomatically();
        await session.Server.StopAsync();
        await AppSession.RunAsync(SyncBarViewModel.Current.SyncCommand);
        await AppSession.RunAsync(SyncBarViewModel.Current.ShowErrorCommand);
        var error = AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>();
        // The popup shows the generic error, takes no further action and does not close the app.
        Assert.Equal((Resources_Strings.Error_UnhandledError, true, false), (error.PopUpBody, error.DoNothing, error.CloseApp));
    }
}
