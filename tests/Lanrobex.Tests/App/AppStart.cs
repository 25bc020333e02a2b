using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Services.SyncAutomate;
using Lanrobex.App.Services.SQLiteUpdater;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanrobex.Tests.App;

// Starts the app as examples/Host does: the local database in a fresh folder, MauiProgram, the window and OnStart.
public static class AppStart
{
    public static string NewDataFolder()
    {
        // A new folder per call under the temp path, so no local database carries over from an
        // earlier start.
        var folder = Path.Combine(Path.GetTempPath(), "lanrobex-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("LANROBEX_APP_DATA_DIR", folder);
        return folder;
    }

    /// <summary>
    /// False only until the first start in this process.
    /// </summary>
    private static bool started;

    public static async Task<string> StartAsync()
    {
        // A new start, as in a new process: no messenger subscription, sync timer, database connection or popup is left from an earlier start.
        WeakReferenceMessenger.Default.Reset();
        // Stops the sync timer of the earlier start.
        try { IoC.Resolve<ISyncAutomateService>().StopSyncingAutomatically(); }
        catch (NullReferenceException) { /* the earlier start never logged in: no timer */ }
        // Without animation, so no popup of the earlier start is left when this start begins.
        await Mopups.Services.MopupService.Instance.PopAllAsync(false);
        var configuration = new SQLiteConnectionSecureConfiguration
        {
            DbFilePath = Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "LanrobexPro.db3"),
            DbPassword = IoC.Resolve<IConfigurationService>().GetStaticAppConfiguration().LocalDatabasePassword,
            DbFileCopyPath = Path.Combine(Microsoft.Maui.Storage.FileSystem.CacheDirectory, "LanrobexPro.db3"),
        };
        if (started)
        {
            // A late task of the earlier start (a sync, a refresh) may still reach the new folder's database through the
            // container: its tables exist before the container hands it out, as the new process would create them first.
            var connection = new SQLiteAsyncConnectionSecure(configuration);
            await IoC.Resolve<ISQLiteUpdater>().UpgradeDatabaseToLatestAsync(connection);
            await connection.CloseAsync();
        }
        started = true;
        // Registered before DropBuiltSingletons, which skips this registration so the new
        // configuration survives.
        IoC.RegisterSingleton<ISQLiteConnectionSecureConfiguration, SQLiteConnectionSecureConfiguration>(configuration);
        DropBuiltSingletons();

        await Task.Run(() => MauiProgram.CreateMauiApp().Services.GetRequiredService<IApplication>().CreateWindow(null));

        // Returns once the Shell has left the startup loading page, or after the 30 s default.
        await WaitForAsync(() => !Location.Contains("StartupLoadingPage"));
        return Location;
    }

    /// <summary>A new process builds its services anew: the singletons the container built in an earlier start are dropped.</summary>
    private static void DropBuiltSingletons()
    {
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance;
        // Reads IoC's private "container", "registrations", "Implementation" and "Instance"
        // fields. Renaming any of them makes this throw.
        object container = typeof(IoC).GetField("container", flags).GetValue(null);
        var registrations = (System.Collections.IDictionary)container.GetType().GetField("registrations", flags).GetValue(container);
        foreach (System.Collections.DictionaryEntry entry in registrations)
        {
            object registration = entry.Value;
            if ((Type)entry.Key == typeof(ISQLiteConnectionSecureConfiguration))
                continue;
            var implementation = (Type)registration.GetType().GetField("Implementation").GetValue(registration);
            // An interface or abstract registration can't be rebuilt by the container, so its
            // instance is kept.
            if (!implementation.IsInterface && !implementation.IsAbstract)
                registration.GetType().GetField("Instance").SetValue(registration, null);
        }
    }

    public static async Task<bool> WaitForAsync(Func<bool> condition, int seconds = 30)
    {
        // Polls every 100 ms: 30 s gives 300 polls. The condition is evaluated once more after the
        // loop, and that value is returned.
        for (int i = 0; i < seconds * 10 && !condition(); i++)
            await Task.Delay(100);
        return condition();
    }

    /// <summary>
    /// Empty when no Shell exists yet, so StartsWith and Contains on it never throw.
    /// </summary>
    public static string Location => Shell.Current?.CurrentState?.Location?.OriginalString ?? "";
}
