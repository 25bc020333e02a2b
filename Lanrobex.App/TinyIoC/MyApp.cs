using Lanrobex.App.Services.Startup;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.TinyIoC;

/// <summary>
/// The application started by MauiProgram (UseMauiApp&lt;TinyIoC.MyApp&gt;()), reached through <see cref="App.CurrentApp"/>.
/// Its global resources (colours, sizes, styles, converters) come from the resources piece of this partial class
/// (an App.xaml with x:Class="Lanrobex.App.TinyIoC.MyApp" or a C# piece), hooked through <see cref="InitializeResources"/>.
/// </summary>
public partial class MyApp : Microsoft.Maui.Controls.Application
{
    /// <summary>
    /// Loads the global resources before the shell is built, so resource lookups made while the
    /// shell and its first page are constructed can find them.
    /// </summary>
    public MyApp()
    {
        InitializeResources();

        MainPage = new AppShell { BindingContext = ViewModels.AppShellViewModel.Current };
    }

    /// <summary>
    /// Loads the global resources of the app (implemented by the resources piece of this class).
    /// </summary>
    partial void InitializeResources();

    #region App links

    public Uri AppLinkUri { get; private set; }

    public AppLinkExecutionStateEnum AppLinkExecutionState { get; set; }

    /// <summary>
    /// Called by the platform when the app is opened from an app link (e.g. e-mail validation, password reset).
    /// </summary>
    public void OnAppLinkRequestReceived(string appLink)
    {
        // Null, empty or relative links are ignored, and the previous link and state stay as they
        // were.
        if (string.IsNullOrEmpty(appLink) || !Uri.TryCreate(appLink, UriKind.Absolute, out Uri uri)) { return; }

        // The Uri and the Ready state are set before the startup service is notified, so it can
        // read both.
        AppLinkUri = uri;
        AppLinkExecutionState = AppLinkExecutionStateEnum.Ready;

        IoC.Resolve<IStartupService>().NotifyAppLinkReceived();
    }

    #endregion

    #region Resources

    public Color GetColorFromRessource(string key)
    {
        // Null when the key is missing or the value is not a Color.
        return GetResource(key) as Color;
    }

    public IEnumerable<Color> GetColorsFromRessource(string key)
    {
        // Non-colour items are skipped, and a missing key gives an empty sequence rather than
        // null.
        return (GetResource(key) as System.Collections.IEnumerable)?.OfType<Color>() ?? Enumerable.Empty<Color>();
    }

    public double GetFontSizeFromRessource(string key)
    {
        // A missing key gives 0. A stored value such as 14 (int) gives 14.0.
        return GetResource(key) is object value ? Convert.ToDouble(value) : 0d;
    }

    private object GetResource(string key)
    {
        return Resources.TryGetValue(key, out object value) ? value : null;
    }

    #endregion

    /// <summary>
    /// Height of the screen in device-independent units.
    /// </summary>
    public double ScreenHeight => DeviceDisplay.MainDisplayInfo.Height / (DeviceDisplay.MainDisplayInfo.Density > 0 ? DeviceDisplay.MainDisplayInfo.Density : 1);
}
