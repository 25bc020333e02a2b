using Lanrobex.App.Handlers;
using Lanrobex.App.Services.Environnement;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Maui;
using LocalizationResourceManager.Maui;
using Microsoft.Extensions.Logging;
using Mopups.Hosting;
using Plugin.Fingerprint;
using Sentry.Maui;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Scheduler;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Popup;
using Microsoft.Maui.Maps;
using Syncfusion.Maui.Core.Hosting;

namespace Lanrobex.App;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var staticAppConfiguration = TinyIoC.IoC.Resolve<Lanrobex.App.Models.Configuration.IStaticAppConfiguration>();
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<TinyIoC.MyApp>()
            .UseSentry(options =>
            {
                options.Dsn = staticAppConfiguration.SentryDsn;

                options.ConfigureScope(scope =>
                {
                    scope.Environment = TinyIoC.IoC.Resolve<IEnvironnementService>().Environnement.GetDbCode();
                });

                options.TracesSampleRate = 1.0;

            })
            .UseLocalizationResourceManager(settings =>
            {
                settings.AddResource(Application.Resources.Resources_Strings.ResourceManager);
                settings.RestoreLatestCulture(true);
            })
            .ConfigureEffects(effects =>
            {

            })
            .ConfigureSyncfusionCore()
            .ConfigureMopups()
            .UseMauiMaps()
            .ConfigureFonts(fonts =>
            {
                fonts.AddFont("OpenSansRegular.ttf", "OpenSansRegular");
                fonts.AddFont("OpenSansSemibold.ttf", "OpenSansSemibold");
                fonts.AddFont("fabrands400.ttf", "FA-B");
                fonts.AddFont("faregular400.ttf", "FA-R");
                fonts.AddFont("fasolid900.ttf", "FA-S");
            })
            .ConfigureMauiHandlers(handlers =>
            {
                handlers.AddHandler<Entry, DefaultEntryHandler>();
                handlers.AddHandler<SearchBar, DefaultSearchBarHandler>();

                DefaultRadioButtonHandler.UpdateDefaultRadioButtonTemplate();
                DefaultScrollViewHandler.FixContentAutoSize();
            });


#if DEBUG
		builder.Logging.AddDebug();
#endif

        return builder.Build();

    }
}
