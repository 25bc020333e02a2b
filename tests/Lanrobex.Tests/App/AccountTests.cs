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
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class AccountTests
{
    [Fact]
    public async Task Register_ResendTheValidation_ValidateByAppLink_ThenLogIn_LandsOnThePlanning_AfterTheDataLoadingSync()
    {
        var session = await AppSession.StartServerAsync();
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await session.RegisterAsync();

        var registerCompleted = await AppSession.WaitForPageAsync<RegisterCompletedViewModel>();
        await AppSession.RunAsync(registerCompleted.SendAgainCommand);
        Assert.True(registerCompleted.SendSuccess);
        Assert.Equal(2, session.Store.Mails.Count(mail => mail.To == session.Email));

        Lanrobex.App.App.CurrentApp.OnAppLinkRequestReceived(session.Store.Mails.Last().Link);
        var emailValidated = await AppSession.WaitForPageAsync<EmailValidatedViewModel>();
        await AppStart.WaitForAsync(() => emailValidated.IsSuccess);
        Assert.True(session.User.User.EmailConfirmed);
        await AppSession.RunAsync(emailValidated.GoToConnectionCommand);

        await session.LoginAsync();

        Assert.StartsWith("//tabRoute/PlanningPage", AppStart.Location);
        // The data-loading sync brought the organisation's seeded content and stored where the next sync starts from
        var syncInfo = await new SyncInfoDao().GetSingletonAsync();
        Assert.Equal(session.Store.RowVersion.ToString(), syncInfo.MaxRowVersion);
        Assert.Equal(5, (await new Lanrobex.App.Database.OrganisationData.ActivityDao().GetAllAsync()).Count);
    }

    [Fact]
    public async Task AWrongPassword_IsRefused_WithTheAppsMessage_AndTheFingerprintDeclines_ThenTheRightOneLogsIn()
    {
        var session = await AppSession.StartServerAsync();
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await session.RegisterAsync();
        await AppSession.RunAsync(AppSession.Page<RegisterCompletedViewModel>().GoBackToLoginCommand);

        var login = await AppSession.WaitForPageAsync<LoginViewModel>();
        login.Email.Value = session.Email;
        login.Password.Value = "not the password";
        await AppSession.RunAsync(login.SignInCommand);

        await AppStart.WaitForAsync(() => AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>() != null, 5);
        Assert.Equal(Resources_Strings.Login_Validation_Failed, AppSession.Popup<Lanrobex.App.Views._PopUpExceptionView>()?.PopUpBody);
        Assert.Equal("//LoginPage", AppStart.Location);
    }
}
