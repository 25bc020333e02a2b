/*
 * Builds one process-wide TinyIoC container in a static constructor that runs on the first use of
 * IoC, mapping each app service interface to its implementation. Static methods let other code add
 * singletons and resolve services. Services marked AsSingleton hand out one shared instance; the
 * rest keep the container's default lifetime. The last registration resolves IConfigurationService
 * inside the constructor, so it must stay after that service's mapping; the static configuration
 * it returns is stored as the instance for IStaticAppConfiguration. WebServiceBase calls Resolve
 * from its own constructor, so its subclasses depend on these mappings.
 */
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.Services.AppVersion;
using Lanrobex.App.Services.AppLink;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.SyncAutomate;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.Note;
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.Export;
using Lanrobex.App.Services.DummyData;
using Lanrobex.App.Services.User;
using Lanrobex.App.Services.UserInteraction;
using Lanrobex.App.Services.Startup;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.NavigationWeb;
using Lanrobex.App.Services.Environnement;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.Services.Closure;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.UserSetting;
using Lanrobex.App.Services.SQLiteUpdater;
using Lanrobex.App.Services.SQLite;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.SQLReporter;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.WebService;
using Lanrobex.Application.Interfaces.Services;
using Lanrobex.Application.Services;
using Lanrobex.App.Services.Subscription;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.Models.Configuration;

namespace Lanrobex.App.TinyIoC
{
    public static class IoC
    {
        /// <summary>
        /// This is the only container, and it is static readonly, so every Register and Resolve in
        /// the app goes through this one instance.
        /// </summary>
        private static readonly global::TinyIoC.TinyIoCContainer container;
        /// <summary>
        /// The runtime runs this once, before any IoC member is first used, so registrations made
        /// through RegisterSingleton are always added after these defaults.
        /// </summary>
        static IoC()
        {
            container = new global::TinyIoC.TinyIoCContainer();

            // App services
            container.Register<IEnvironnementService, EnvironnementService>().AsSingleton();
            // AsSingleton makes the container build SQLReporter once and return that same object
            // on every Resolve.
            container.Register<ISQLReporter, SQLReporter>().AsSingleton();
            container.Register<ISQLiteAsyncConnectionSecure, SQLiteAsyncConnectionSecure>();
            container.Register<IAuthentificationService, AuthentificationService>();
            container.Register<IUserSettingsService, UserSettingsService>();
            container.Register<IConfigurationService, ConfigurationService>();
            container.Register<IDialogService, DialogService>();
            container.Register<IOpenUrlService, OpenUrlService>();
            container.Register<ISQLiteUpdater, SQLiteUpdater>();
            container.Register<ISQLiteService, SQLiteService>();
            container.Register<ILoggerService, LoggerService>();
            container.Register<IAnalyticsService, AnalyticsService>();

            // WebService and WebServiceClient derive from WebServiceBase, whose constructor
            // resolves IConfigurationService, so that mapping must remain registered for them to
            // be built.
            container.Register<IWebService, WebService>();
            container.Register<IWebServiceOrganisationData, WebServiceOrganisationData>();
            container.Register<IWebServiceClient, WebServiceClient>();
            container.Register<IWebServiceReservation, WebServiceReservation>();
            container.Register<IWebServiceUrlImageSource, WebServiceUrlImageSource>();

            container.Register<IExceptionService, ExceptionService>();
            container.Register<IAppLinkService, AppLinkService>();

            container.Register<IAccountService, AccountService>();

            // Both sync services are singletons, so any state they hold is shared by every caller
            // that resolves them.
            container.Register<ISyncService, SyncService>().AsSingleton();
            container.Register<ISyncAutomateService, SyncAutomateService>().AsSingleton();
            container.Register<IConnectivityService, ConnectivityService>();
            container.Register<IReferenceDataService, ReferenceDataService>();
            container.Register<IOrganisationDataService, OrganisationDataService>();
            container.Register<IReservationService, ReservationService>();
            container.Register<IClientService, ClientService>();
            container.Register<IDogService, DogService>();
            container.Register<IMembershipService, MembershipService>();
            container.Register<INoteService, NoteService>();
            container.Register<IImportService, ImportService>();
            container.Register<IExportService, ExportService>();
            container.Register<IDummyDataService, DummyDataService>();
            container.Register<IUserService, UserService>();
            container.Register<IUserInteractionService, UserInteractionService>().AsSingleton();
            container.Register<IStartupService, StartupService>();
            container.Register<INavigationService, NavigationService>();
            container.Register<INavigationOnWebService, NavigationOnWebService>();

            container.Register<ISubscriptionLanrobexService, SubscriptionLanrobexService>();
            container.Register<IPremiumService, PremiumService>();

            container.Register<IAppVersionService, AppVersionService>();

            container.Register<IDateTimeService, DateTimeService>();

            container.Register<IDashboardService, DashboardService>();
            container.Register<IClosureService, ClosureService>();

            // Static configuration of the environment the app is built for (MauiProgram resolves it)
            container.Register<IStaticAppConfiguration, IStaticAppConfiguration>(container.Resolve<IConfigurationService>().GetStaticAppConfiguration());
        }

        /// <summary>
        /// Adds a mapping whose instance the container creates on the first Resolve and reuses
        /// afterwards.
        /// </summary>
        public static void RegisterSingleton<TInterface, T>() where TInterface : class where T : class, TInterface
        {
            container.Register<TInterface, T>().AsSingleton();
        }

        /// <summary>
        /// Stores the given object itself, so every Resolve of TInterface returns that exact
        /// instance. The caller constructs it, and the container never builds another.
        /// </summary>
        public static void RegisterSingleton<TInterface, T>(T implementation) where TInterface : class where T : class, TInterface
        {
            container.Register<TInterface, T>(implementation);
        }

        /// <summary>
        /// Forwards to TinyIoC, which builds or returns the instance according to the lifetime
        /// chosen when the type was registered.
        /// </summary>
        public static T Resolve<T>() where T : class
        {
            return container.Resolve<T>();
        }
    }
}
