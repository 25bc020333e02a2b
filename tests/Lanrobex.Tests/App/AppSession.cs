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
    /// <summary>
    /// The same Store and Settings instances are handed to LanrobexServer.Create. Settings are
    /// changed only after the server has started.
    /// </summary>
    public ServerStore Store { get; } = new();
    public ServerSettings Settings { get; } = new();
    public string Email { get; private set; }
    public string Password { get; } = "Passw0rd!";
    public WebApplication Server { get; private set; }

    /// <summary>
    /// Throws KeyNotFoundException until Email is registered in the store. It follows the last
    /// address RegisterAsync set.
    /// </summary>
    public StoredUser User => Store.UsersByEmail[Email];
    public Guid OrganisationId => User.User.OrganisationId;

    /// <summary>Starts a server stand-in and points the app at it (LANROBEX_WEBSERVICE_URL).</summary>
    public static async Task<AppSession> StartServerAsync()
    {
        var session = new AppSession();
        // Port 0 lets the system pick a free port. After StartAsync, Urls holds the address
        // actually bound, which is read on the next line.
        session.Server = LanrobexServer.Create(new[] { "--urls", "http://127.0.0.1:0" }, session.Store, session.Settings);
        await session.Server.StartAsync();
        // Set before StartedAsync starts the app, so the app is pointed at this server.
        Environment.SetEnvironmentVariable("LANROBEX_WEBSERVICE_URL", session.Server.Urls.First());
        return session;
    }

    /// <summary>A new server and a first start of the app against it.</summary>
    public static async Task<AppSession> StartedAsync(Action<ServerSettings> configure = null)
    {
        var session = await StartServerAsync();
        // Runs before the app starts, so the first requests already see the changed settings.
        configure?.Invoke(session.Settings);
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        return session;
    }

    /// <summary>A new server, a first start of the app, a user registered through the app's pages.</summary>
    public static async Task<AppSession> RegisteredAsync(Action<ServerSettings> configure = null)
    {
        var session = await StartedAsync(configure);
        await session.RegisterAsync();
        return session;
    }

    /// <summary>A new server, a first start of the app, a user registered and logged in through the app's pages.</summary>
    public static async Task<AppSession> LoggedInAsync(Action<ServerSettings> configure = null)
    {
        var session = await RegisteredAsync(configure);
        await session.LoginAsync();
        return session;
    }

    /// <summary>On a first launch, skips the onboarding slides (shown a moment after the login page).</summary>
    public static async Task SkipOnBoardingAsync()
    {
        // If no onboarding shows, this wait runs out after 5 s and nothing is tapped.
        await AppStart.WaitForAsync(() => Page<Lanrobex.App.ViewModels.OnBoarding.OnBoardingViewModel>() != null, 5);
        if (Page<Lanrobex.App.ViewModels.OnBoarding.OnBoardingViewModel>() is { } onBoarding)
            await RunAsync(onBoarding.GoToPreviousCommand);
    }

    /// <summary>From the login page: register, as RegisterPage does.</summary>
    public async Task RegisterAsync(string email = null)
    {
        // "trainer" plus 32 hex digits is cut to 20 characters: "trainer" and 13 hex digits, then
        // "@example.com". Each session gets its own address. Email is set before the page, so a
        // refused registration still leaves it set.
        Email = email ?? $"trainer{Guid.NewGuid():N}"[..20] + "@example.com";
        var register = await OpenRegisterAsync();
        register.Email.Value = Email;
        register.Password.Value = Password;
        register.ConfirmPassword.Value = Password;
        await RunAsync(register.RegisterCommand);
    }

    /// <summary>From the login page of a first launch (past the onboarding) or from a registration's end: open the register page.</summary>
    public static async Task<RegisterViewModel> OpenRegisterAsync()
    {
        // After a registration, the completed page is in front of the login page. Otherwise this
        // is a first launch, whose onboarding must be skipped.
        if (Page<RegisterCompletedViewModel>() is { } registerCompleted)
            await RunAsync(registerCompleted.GoBackToLoginCommand);
        else
            await SkipOnBoardingAsync();
        await RunAsync((await WaitForPageAsync<LoginViewModel>()).RegisterCommand);
        return await WaitForPageAsync<RegisterViewModel>();
    }

    /// <summary>From the login page: sign in with the registered e-mail and password, then wait for the planning.</summary>
    public async Task LoginAsync(string password = null, string actAsEmail = null)
    {
        if (Page<RegisterCompletedViewModel>() is { } registerCompleted)
            await RunAsync(registerCompleted.GoBackToLoginCommand);
        var login = await WaitForPageAsync<LoginViewModel>();
        login.Email.Value = Email;
        login.Password.Value = password ?? Password;
        await RunAsync(login.SignInCommand);
        await PassLoginStepsAsync(actAsEmail);
    }

    /// <summary>After the sign-in: accept the terms, keep the login security choices, wait for the data loading to end on the planning.</summary>
    public static async Task PassLoginStepsAsync(string actAsEmail = null)
    {
        // At most 300 steps, each waiting up to 10 s for the page to change. It stops as soon as
        // the planning shows.
        for (int step = 0; step < 300 && !AppStart.Location.StartsWith("//tabRoute/PlanningPage"); step++)
        {
            var page = Shell.Current.CurrentPage;
            if (page is Lanrobex.App.Views.WebViewPage webView)
                ((Grid)webView.Content).Children.OfType<Button>().Single().SendClicked();
            else if (page?.BindingContext is LoginSecurityViewModel security)
                await RunAsync(security.SignInCommand);
            else if (page?.BindingContext is UserSelectorViewModel selector)
            {
                // actAsEmail is null when no selector is expected.
                selector.UserEmail = actAsEmail;
                await RunAsync(selector.ValidateCommand);
            }
            // Waits for the page to change so the same page is not acted on twice. If it doesn't
            // change, the next step acts on it again.
            await AppStart.WaitForAsync(() => Shell.Current.CurrentPage != page, 10);
        }
    }

    /// <summary>
    /// Throws InvalidCastException for a command that is not an IAsyncRelayCommand. Awaiting
    /// ExecuteAsync waits for the command's body, which Execute does not.
    /// </summary>
    public static Task RunAsync(ICommand command, object parameter = null) => ((IAsyncRelayCommand)command).ExecuteAsync(parameter);

    /// <summary>The view model of the page the Shell shows (modal pages first).</summary>
    public static T Page<T>() where T : class => (Shell.Current.Navigation.ModalStack.LastOrDefault() ?? Shell.Current.CurrentPage)?.BindingContext as T;

    public static async Task<T> WaitForPageAsync<T>(int seconds = 10) where T : class
    {
        await AppStart.WaitForAsync(() => Page<T>() != null, seconds);
        // Null after the wait becomes a test failure naming where the Shell is.
        return Page<T>() ?? throw new Xunit.Sdk.XunitException($"{typeof(T).Name} is not shown; the Shell is at {AppStart.Location}");
    }

    /// <summary>The popup on top of the popup stack.</summary>
    public static T Popup<T>() where T : class => MopupService.Instance.PopupStack.LastOrDefault() is { } popup ? (popup as T ?? popup.BindingContext as T) : null;

    /// <summary>Waits for a popup and answers it: taps the button showing <paramref name="text"/>, else runs its OK command.</summary>
    public static async Task AnswerPopupAsync(string text = null)
    {
        await AppStart.WaitForAsync(() => MopupService.Instance.PopupStack.Count > 0, 10);
        // The wait does not assert: with no popup, Last throws InvalidOperationException.
        var popup = MopupService.Instance.PopupStack.Last();
        if (text != null)
        {
            ((Layout)popup.Content).Children.OfType<Button>().Single(button => button.Text == text).SendClicked();
            return;
        }
        // The OK command lives either on the popup itself or on its binding context.
        object owner = popup.GetType().GetProperty("OkCommand") != null ? popup : popup.BindingContext
            ?? throw new Xunit.Sdk.XunitException($"{popup.GetType().Name} has no OK command");
        var command = (ICommand)(owner.GetType().GetProperty("OkCommand") ?? throw new Xunit.Sdk.XunitException($"{popup.GetType().Name} has no OK command")).GetValue(owner);
        if (command is IAsyncRelayCommand asyncCommand)
            await asyncCommand.ExecuteAsync(null);
        else
            command.Execute(null);
    }
}

public static class Taps
{
    /// <summary>Runs a command that asks for a confirmation, and answers the confirmation popup with OK (or Cancel).</summary>
    public static async Task RunAndConfirmAsync(ICommand command, bool ok = true, object parameter = null)
    {
        // Not awaited: the command waits on the confirmation popup, so awaiting it first would
        // never return.
        var run = AppSession.RunAsync(command, parameter);
        Xunit.Assert.True(await AppStart.WaitForAsync(() => AppSession.Popup<Lanrobex.App.Views._PopupOkCancel>() != null, 10), "No confirmation is asked");
        var popup = AppSession.Popup<Lanrobex.App.Views._PopupOkCancel>();
        await AppSession.RunAsync(ok ? popup.OkCommand : popup.CancelCommand);
        // Awaited after answering, so the command's effects are done before the caller checks
        // them.
        await run;
    }

    /// <summary>What the device stand-ins printed while <paramref name="action"/> ran.</summary>
    public static async Task<string> DeviceOutputAsync(Func<Task> action)
    {
        // Console output belongs to the whole process, so anything written meanwhile is captured
        // too. The finally block restores the writer even when the action throws.
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { await action(); }
        finally { Console.SetOut(previous); }
        return output.ToString();
    }
}
