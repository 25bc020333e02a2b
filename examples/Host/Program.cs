// Starts Lanrobex as its Android head (MainActivity) does, and no more: registers the local database in a folder
// of this machine, builds the MAUI app, starts it (its window and OnStart), hands on the app link given on the command
// line (as MainActivity hands the intent's link), then prints where start-up and the link land.
using Lanrobex.App;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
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
if (args.Length > 0)
{
    App.CurrentApp.OnAppLinkRequestReceived(args[0]);
}

// Start-up navigates away from the StartupLoadingPage once the database is ready (and from the DataLoadingPage once a
// logged-in user's start-up sync is done), and handles the app link once it is ready.
var deadline = DateTime.Now.AddSeconds(30);
while (DateTime.Now < deadline && (Shell.Current?.CurrentState?.Location?.OriginalString ?? "") is var location && (location.Contains("StartupLoadingPage") || location.Contains("DataLoadingPage")
    || App.CurrentApp.AppLinkExecutionState is AppLinkExecutionStateEnum.Ready or AppLinkExecutionStateEnum.Executing))
{
    await Task.Delay(100);
}

Console.WriteLine(Shell.Current?.CurrentState?.Location?.OriginalString);
