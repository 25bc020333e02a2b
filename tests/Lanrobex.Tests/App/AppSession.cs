using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Authentication;
using Lanrobex.Stubs.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.Maui.Controls;
using Mopups.Services;

namespace Lanrobex.Tests.App;

// The server stand-in on a free loopback port, and the app started against it, as a user reaches its pages.
public class AppSession
{
    public ServerStore Store { get; } = new();
    public ServerSettings Settings { get; } = new();
    public string Email { get; private set; }
    public string Password { get; } = "Passw0rd!";
    public WebApplication Server { get; private set; }

    public StoredUser User => Store.UsersByEmail[Email];
    public Guid OrganisationId => User.User.OrganisationId;

    /// <summary>Starts a server stand-in and points the app at it (LANROBEX_WEBSERVICE_URL).</summary>
    public static async Task<AppSession> StartServerAsync()
    {
        var session = new AppSession();
        session.Server = LanrobexServer.Create(new[] { "--urls", "http://127.0.0.1:0" }, session.Store, session.Settings);
        await session.Server.StartAsync();
        Environment.SetEnvironmentVariable("LANROBEX_WEBSERVICE_URL", session.Server.Urls.First());
        return session;
    }

    /// <summary>A new server, a first start of the app, a user registered and logged in through the app's pages.</summary>
    public static async Task<AppSession> LoggedInAsync()
    {
        var session = await StartServerAsync();
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await session.RegisterAsync();
        await session.LoginAsync();
        return session;
    }

    /// <summary>From the login page: register, as RegisterPage does.</summary>
    public async Task RegisterAsync(string email = null)
    {
        Email = email ?? $"trainer{Guid.NewGuid():N}"[..20] + "@example.com";
        // First launch: skip the onboarding slides (pushed over the login page once it is shown)
        Lanrobex.App.ViewModels.OnBoarding.OnBoardingViewModel onBoarding = null;
        if (await AppStart.WaitForAsync(() => (onBoarding = Page<Lanrobex.App.ViewModels.OnBoarding.OnBoardingViewModel>()) != null, 3))
            await RunAsync(onBoarding.GoToPreviousCommand);
        await RunAsync(Page<LoginViewModel>().RegisterCommand);
        var register = await WaitForPageAsync<RegisterViewModel>();
        register.Email.Value = Email;
        register.Password.Value = Password;
        register.ConfirmPassword.Value = Password;
        await RunAsync(register.RegisterCommand);
    }

    /// <summary>From the login page: sign in with the registered e-mail and password, then wait for the planning.</summary>
    public async Task LoginAsync(string password = null)
    {
        if (Page<RegisterCompletedViewModel>() is { } registerCompleted)
            await RunAsync(registerCompleted.GoBackToLoginCommand);
        var login = await WaitForPageAsync<LoginViewModel>();
        login.Email.Value = Email;
        login.Password.Value = password ?? Password;
        await RunAsync(login.SignInCommand);
        await PassLoginStepsAsync();
    }

    /// <summary>After the sign-in: accept the terms, keep the login security choices, wait for the data loading to end on the planning.</summary>
    public static async Task PassLoginStepsAsync()
    {
        for (int step = 0; step < 300 && !AppStart.Location.StartsWith("//tabRoute/PlanningPage"); step++)
        {
            var page = Shell.Current.CurrentPage;
            if (page is Lanrobex.App.Views.WebViewPage webView)
                ((Grid)webView.Content).Children.OfType<Button>().Single().SendClicked();
            else if (page?.BindingContext is LoginSecurityViewModel security)
                await RunAsync(security.SignInCommand);
            else if (page?.BindingContext is UserSelectorViewModel selector)
                await RunAsync(selector.ValidateCommand);
            await AppStart.WaitForAsync(() => Shell.Current.CurrentPage != page, 10);
        }
    }

    public static Task RunAsync(ICommand command, object parameter = null) => ((IAsyncRelayCommand)command).ExecuteAsync(parameter);

    /// <summary>The view model of the page the Shell shows (modal pages first).</summary>
    public static T Page<T>() where T : class => (Shell.Current.Navigation.ModalStack.LastOrDefault() ?? Shell.Current.CurrentPage)?.BindingContext as T;

    public static async Task<T> WaitForPageAsync<T>(int seconds = 10) where T : class
    {
        await AppStart.WaitForAsync(() => Page<T>() != null, seconds);
        return Page<T>() ?? throw new Xunit.Sdk.XunitException($"{typeof(T).Name} is not shown; the Shell is at {AppStart.Location}");
    }

    /// <summary>The popup on top of the popup stack.</summary>
    public static T Popup<T>() where T : class => MopupService.Instance.PopupStack.LastOrDefault() is { } popup ? (popup as T ?? popup.BindingContext as T) : null;
}
