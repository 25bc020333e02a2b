/*
 * Android entry activity that prepares the app process and forwards incoming https app links to
 * the shared App. OnCreate hooks three unhandled-exception sources to the logger service,
 * registers the encrypted SQLite configuration in the IoC container, then passes the launch
 * intent's URL to App.CurrentApp; OnNewIntent does the same for links arriving later. Every user
 * interaction is reported through a lazily resolved service.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.UserInteraction;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using Plugin.Fingerprint;
using CrossFingerprint = Plugin.Fingerprint.CrossFingerprint;
using Path = System.IO.Path;

namespace Lanrobex.App.Droid;

/// <summary>
/// Claims https links on the listed hosts whose path starts with a culture prefix followed by
/// cross; AutoVerify asks Android to verify the app so such links open here.
/// </summary>
[IntentFilter(
    new[] { global::Android.Content.Intent.ActionView },
    Categories = new[] { global::Android.Content.Intent.CategoryBrowsable, global::Android.Content.Intent.CategoryDefault },
    DataScheme = "https",
    DataHosts = new [] { "*.links-host.example", "links-host.example" , "localhost", "192.168.1.22"},
    DataPathPrefixes = new [] { "/fr/cross", "/en/cross" },
    AutoVerify = true)]


[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleInstance, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
public class MainActivity : MauiAppCompatActivity
{
    // Resolution waits for the first user interaction, by which time OnCreate has run InitIoC.
    private Lazy<IUserInteractionService> userInteractionService = new Lazy<IUserInteractionService>(() =>
    {
        return IoC.Resolve<IUserInteractionService>();
    });

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Disable night mode
        AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;

        // These handlers cover .NET domain exceptions, faulted tasks nobody observed, and
        // exceptions raised by the Android runtime; each wraps the error in an Exception named
        // after its source.
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
        AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;

        InitIoC();

        ResourceHelper.Init(1);

        CrossFingerprint.SetCurrentActivityResolver(() => this);

        // On a cold start from a link the URL is in the launch Intent; with no App instance the
        // link is dropped.
        if (App.CurrentApp != null && Intent.DataString != null)
        {
            App.CurrentApp.OnAppLinkRequestReceived(Intent.DataString);
        }
    }

    // Because the activity is SingleInstance, a link opened while it runs arrives here instead of
    // in a new OnCreate; the parameter is read because the Intent property still holds the launch
    // intent.
    protected override void OnNewIntent(Intent? intent)
    {
        base.OnNewIntent(intent);                       // IMPORTANT

        if (App.CurrentApp != null && intent.DataString != null)
        {
            App.CurrentApp.OnAppLinkRequestReceived(intent.DataString);
        }
    }

    private async void AndroidEnvironment_UnhandledExceptionRaiser(object? sender, RaiseThrowableEventArgs e)
    {
        await IoC.Resolve<ILoggerService>().ReportErrorAsync(
            ex: new Exception("AndroidEnvironment_UnhandledExceptionRaiser", e.Exception),
            crashCategory: CrashCategoryEnum.ApplicativeCrash);
    }

    private async void TaskScheduler_UnobservedTaskException(object? sender, UnobservedTaskExceptionEventArgs e)
    {
        await IoC.Resolve<ILoggerService>().ReportErrorAsync(
            ex: new Exception("TaskScheduler_UnobservedTaskException", e.Exception),
            crashCategory: CrashCategoryEnum.ApplicativeCrash);
    }

    private async void CurrentDomain_UnhandledException(object? sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject is typed as object, so it is folded into the message text instead of
        // becoming the inner exception.
        await IoC.Resolve<ILoggerService>().ReportErrorAsync(
            ex: new Exception($"CurrentDomain_UnhandledException : {e.ExceptionObject}"),
            crashCategory: CrashCategoryEnum.ApplicativeCrash);
    }

    private void InitIoC()
    {
        // IConfigurationService must already be registered, since it is resolved while building
        // this value; the database lives in app-local storage, with a copy path in the public
        // Downloads folder.
        IoC.RegisterSingleton<ISQLiteConnectionSecureConfiguration, SQLiteConnectionSecureConfiguration>(new SQLiteConnectionSecureConfiguration
        {
            DbFilePath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "LanrobexPro.db3"),         // The local database file name (using Android path)
            DbPassword = IoC.Resolve<IConfigurationService>().GetStaticAppConfiguration().LocalDatabasePassword,
            DbFileCopyPath = Path.Combine(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath,
                Android.OS.Environment.DirectoryDownloads, "LanrobexPro.db3"), // Path availabe by MAUI to copy the database
        });
    }

    public override void OnUserInteraction()
    {
        base.OnUserInteraction();
        userInteractionService.Value.ReportUserInteraction();
    }
}
