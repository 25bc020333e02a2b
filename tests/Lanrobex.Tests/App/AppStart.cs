using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.TinyIoC;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Lanrobex.Tests.App;

// Starts the app as examples/Host does: the local database in a fresh folder, MauiProgram, the window and OnStart.
public static class AppStart
{
    public static string NewDataFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "lanrobex-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("LANROBEX_APP_DATA_DIR", folder);
        return folder;
    }

    public static async Task<string> StartAsync()
    {
        // A new start, as in a new process: no messenger subscription is left from an earlier start.
        WeakReferenceMessenger.Default.Reset();
        IoC.RegisterSingleton<ISQLiteConnectionSecureConfiguration, SQLiteConnectionSecureConfiguration>(new SQLiteConnectionSecureConfiguration
        {
            DbFilePath = Path.Combine(Microsoft.Maui.Storage.FileSystem.AppDataDirectory, "LanrobexPro.db3"),
            DbPassword = IoC.Resolve<IConfigurationService>().GetStaticAppConfiguration().LocalDatabasePassword,
            DbFileCopyPath = Path.Combine(Microsoft.Maui.Storage.FileSystem.CacheDirectory, "LanrobexPro.db3"),
        });

        // Nor a database connection (and the service holding it) opened on an earlier start's folder.
        IoC.RegisterSingleton<ISQLiteAsyncConnectionSecure, SQLiteAsyncConnectionSecure>();
        IoC.RegisterSingleton<Lanrobex.App.Services.SQLite.ISQLiteService, Lanrobex.App.Services.SQLite.SQLiteService>();

        await Task.Run(() => MauiProgram.CreateMauiApp().Services.GetRequiredService<IApplication>().CreateWindow(null));

        await WaitForAsync(() => !Location.Contains("StartupLoadingPage"));
        return Location;
    }

    public static async Task<bool> WaitForAsync(Func<bool> condition, int seconds = 30)
    {
        for (int i = 0; i < seconds * 10 && !condition(); i++)
            await Task.Delay(100);
        return condition();
    }

    public static string Location => Shell.Current?.CurrentState?.Location?.OriginalString ?? "";
}
