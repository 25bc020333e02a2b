/*
 * Works out whether the running build is up to date, and broadcasts the result through
 * WeakReferenceMessenger. It compares AppInfo.BuildString against thresholds taken from the saved
 * server configuration for the current platform. The constructor subscribes to
 * ServerAppConfigurationChanged, so every configuration change triggers InitAppVersionStateAsync.
 * That method assigns the computed state to the AppVersionState property, and the property setter
 * sends an AppVersionStateChangedMessage holding both the old and the new state.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel;

namespace Lanrobex.App.Services.AppVersion;

public class AppVersionService : IAppVersionService
{
    public AppVersionService()
    {
        // The subscription lasts as long as the messenger's weak reference to this instance, and
        // each message starts a full recomputation.
        WeakReferenceMessenger.Default.Register<ViewModels.Base.MessageKeys.ServerAppConfigurationChanged>(this, async (sender, message) =>
        {
            // Load version state
            await InitAppVersionStateAsync();
        });
    }

    /// <summary>
    /// Starts as UpToDate, so readers see that value until the first computation finishes.
    /// </summary>
    private AppVersionState appVersionState = AppVersionState.UpToDate();
    public AppVersionState AppVersionState
    {
        get
        {
            return appVersionState;
        }
        set
        {
            // AppVersionState defines no equality, so this compares references; each factory call
            // creates a new instance, so every assignment from InitAppVersionStateAsync sends a
            // message, even when the enum value is unchanged.
            if (appVersionState != value)
            {
                AppVersionState oldState = appVersionState;
                appVersionState = value;

                var appVersionStateChanged = new AppVersionStateChanged(oldState, value);
                WeakReferenceMessenger.Default.Send(new ViewModels.Base.MessageKeys.AppVersionStateChangedMessage(appVersionStateChanged));
            }
        }
    }

    /// <summary>
    /// Resolved from the container on each access rather than stored.
    /// </summary>
    public IConfigurationService ConfigurationService => IoC.Resolve<IConfigurationService>();

    public async Task InitAppVersionStateAsync()
    {
        // Set state
        AppVersionState = await CalculateVersionStateAsync();
    }

    private async Task<AppVersionState> CalculateVersionStateAsync()
    {
        // async load
        var serverAppConfiguration = await ConfigurationService.GetSavedServerAppConfigurationAsync();

        var currentBuildNumber = AppInfo.BuildString;

        AppVersionState appVersionState;
        // Each threshold is picked by PlatformHelper.GetValue from four per-platform values,
        // passed in the order Android, iOS, WinUI, Mac Catalyst.
        var lastSupportedBuildNumber = PlatformHelper.GetValue(serverAppConfiguration.LastSupportedBuildNumberAndroid, serverAppConfiguration.LastSupportedBuildNumberiOS, serverAppConfiguration.LastSupportedBuildNumberWinUI, serverAppConfiguration.LastSupportedBuildNumberMacCatalyst);
        var lastWarningBuildNumber = PlatformHelper.GetValue(serverAppConfiguration.LastWarningBuildNumberAndroid, serverAppConfiguration.LastWarningBuildNumberiOS, serverAppConfiguration.LastWarningBuildNumberWinUI, serverAppConfiguration.LastWarningBuildNumberMacCatalyst);
        var recommendedBuildNumber = PlatformHelper.GetValue(serverAppConfiguration.RecommendedBuildNumberAndroid, serverAppConfiguration.RecommendedBuildNumberiOS, serverAppConfiguration.RecommendedBuildNumberWinUI, serverAppConfiguration.RecommendedBuildNumberMacCatalyst);
        // The order of checks sets precedence: not supported, then warning, then recommended, then
        // up to date. A null or empty threshold skips its check. Example with supported "120",
        // warning "130", recommended "140": build "119" is not supported, "130" gets the warning
        // (>= includes equality), "135" gets recommended, and "140" is up to date.
        if (!string.IsNullOrEmpty(lastSupportedBuildNumber) && CompareBuildNumbers(lastSupportedBuildNumber, currentBuildNumber) > 0)
        {
            appVersionState = AppVersionState.NotSupportedAnymore();
        }
        else if (!string.IsNullOrEmpty(lastWarningBuildNumber) && (CompareBuildNumbers(lastWarningBuildNumber, currentBuildNumber) >= 0))
        {
            appVersionState = AppVersionState.UpdateRecommended_WithWarning();
        }
        else if (!string.IsNullOrEmpty(recommendedBuildNumber) && CompareBuildNumbers(recommendedBuildNumber, currentBuildNumber) > 0)
        {
            appVersionState = AppVersionState.UpdateRecommended();
        }
        else
        {
            appVersionState = AppVersionState.UpToDate();
        }

        return appVersionState;
    }

    /// <summary>
    /// Returns a positive value when a is later than b. If both strings parse as long, they are
    /// compared as numbers ("10" &gt; "9"). Otherwise, if both parse as Version, they are compared
    /// that way ("1.2.10" &gt; "1.2.9"). Otherwise the raw strings are compared, so "12" against
    /// "1.2.0" falls through to the string comparison.
    /// </summary>
    private static int CompareBuildNumbers(string a, string b)
    {
        if (long.TryParse(a, out var na) && long.TryParse(b, out var nb))
            return na.CompareTo(nb);
        if (Version.TryParse(a, out var va) && Version.TryParse(b, out var vb))
            return va.CompareTo(vb);
        return a.CompareTo(b);
    }
}
