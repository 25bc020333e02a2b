// Starts Lanrobex as its Android head (MainActivity) does, and no more: registers the local database in a folder
// of this machine, builds the MAUI app, starts it (its window and OnStart), then prints where start-up lands.
using Lanrobex.App;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.TinyIoC;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;

IoC.RegisterSingleton<ISQLiteConnectionSecureConfiguration, SQLiteConnectionSecureConfiguration>(new SQLiteConnectionSecureConfiguration
{
    DbFilePath = Path.Combine(FileSystem.AppDataDirectory, "LanrobexPro.db3"),
    DbPassword = IoC.Resolve<IConfigurationService>().GetStaticAppConfiguration().LocalDatabasePassword,
    DbFileCopyPath = Path.Combine(FileSystem.CacheDirectory, "LanrobexPro.db3"),
});
ResourceHelper.Init(1);

var mauiApp = MauiProgram.CreateMauiApp();
mauiApp.Services.GetRequiredService<IApplication>().CreateWindow(null);

// Start-up navigates away from the StartupLoadingPage once the database is ready (and from the DataLoadingPage once a
// logged-in user's start-up sync is done).
var deadline = DateTime.Now.AddSeconds(30);
while (DateTime.Now < deadline && (Shell.Current?.CurrentState?.Location?.OriginalString ?? "") is var location && (location.Contains("StartupLoadingPage") || location.Contains("DataLoadingPage")))
{
    await Task.Delay(100);
}

Console.WriteLine(Shell.Current?.CurrentState?.Location?.OriginalString);
