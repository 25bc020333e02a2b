// Stand-in for Microsoft.Maui.Hosting (MAUI is not served here): MauiApp/MauiAppBuilder over Microsoft.Extensions.DependencyInjection;
// UseMauiApp registers the Application (built by Build), fonts/handlers/effects are recorded, nothing is rendered.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui.Hosting
{
    public sealed class MauiApp : IDisposable, IAsyncDisposable
    {
        readonly ServiceProvider services;

        internal MauiApp(ServiceProvider services) => this.services = services;

        /// <summary>The last app built (routes created by type are resolved through its services).</summary>
        internal static MauiApp Current { get; private set; }

        public IServiceProvider Services => services;

        /// <summary>
        /// useDefaults is ignored in this stub; in MAUI, passing true makes the builder register
        /// the default handlers, fonts, image sources, animations and dispatching.
        /// </summary>
        public static MauiAppBuilder CreateBuilder(bool useDefaults = true) => new MauiAppBuilder();

        internal static MauiApp Build(IServiceCollection collection)
        {
            var app = new MauiApp(collection.BuildServiceProvider());
            Current = app;
            return app;
        }

        public void Dispose() => services.Dispose();
        public ValueTask DisposeAsync() => services.DisposeAsync();
    }

    public sealed class MauiAppBuilder
    {
        readonly ServiceCollection services = new();
        readonly LoggingBuilder logging;

        internal MauiAppBuilder()
        {
            services.AddLogging();
            logging = new LoggingBuilder(services);
            services.AddSingleton<IDispatcherProvider>(DispatcherProvider.Current);
            services.AddSingleton(new FontCollection());
            services.AddSingleton<IFontCollection>(sp => sp.GetRequiredService<FontCollection>());
            services.AddSingleton(new MauiHandlersCollection());
            services.AddSingleton<IMauiHandlersCollection>(sp => sp.GetRequiredService<MauiHandlersCollection>());
        }

        public IServiceCollection Services => services;
        public ILoggingBuilder Logging => logging;

        /// <summary>Builds the services; the application registered by UseMauiApp is created here (its constructor runs).</summary>
        public MauiApp Build()
        {
            var app = MauiApp.Build(services);
            app.Services.GetService<IApplication>();
            return app;
        }

        sealed class LoggingBuilder : ILoggingBuilder
        {
            public LoggingBuilder(IServiceCollection services) => Services = services;
            public IServiceCollection Services { get; }
        }
    }

    public interface IFontCollection : IList<FontDescriptor>
    {
    }

    public sealed class FontDescriptor
    {
        public FontDescriptor(string filename, string alias, System.Reflection.Assembly assembly) { Filename = filename; Alias = alias; Assembly = assembly; }
        public string Filename { get; }
        public string Alias { get; }
        public System.Reflection.Assembly Assembly { get; }
    }

    internal sealed class FontCollection : List<FontDescriptor>, IFontCollection { }

    public static class FontCollectionExtensions
    {
        public static IFontCollection AddFont(this IFontCollection fontCollection, string filename, string alias = null)
        {
            fontCollection.Add(new FontDescriptor(filename, alias, null));
            return fontCollection;
        }

        public static IFontCollection AddEmbeddedResourceFont(this IFontCollection fontCollection, System.Reflection.Assembly assembly, string filename, string alias = null)
        {
            fontCollection.Add(new FontDescriptor(filename, alias, assembly));
            return fontCollection;
        }
    }

    public interface IMauiHandlersCollection : IDictionary<Type, Type> { }

    internal sealed class MauiHandlersCollection : Dictionary<Type, Type>, IMauiHandlersCollection { }

    public static class MauiHandlersCollectionExtensions
    {
        public static IMauiHandlersCollection AddHandler(this IMauiHandlersCollection handlersCollection, Type viewType, Type handlerType)
        {
            handlersCollection[viewType] = handlerType;
            return handlersCollection;
        }

        public static IMauiHandlersCollection AddHandler<TType, TTypeRender>(this IMauiHandlersCollection handlersCollection)
            where TType : IElement where TTypeRender : IElementHandler
            => handlersCollection.AddHandler(typeof(TType), typeof(TTypeRender));

        public static IMauiHandlersCollection TryAddHandler<TType, TTypeRender>(this IMauiHandlersCollection handlersCollection)
            where TType : IElement where TTypeRender : IElementHandler
        {
            if (!handlersCollection.ContainsKey(typeof(TType))) handlersCollection.AddHandler(typeof(TType), typeof(TTypeRender));
            return handlersCollection;
        }
    }

    public interface IEffectsBuilder
    {
        IEffectsBuilder Add<TEffect, TPlatformEffect>() where TEffect : RoutingEffect;
        IEffectsBuilder Add(Type TEffect, Type TPlatformEffect);
    }

    internal sealed class EffectsBuilder : IEffectsBuilder
    {
        internal readonly Dictionary<Type, Type> Effects = new();
        public IEffectsBuilder Add<TEffect, TPlatformEffect>() where TEffect : RoutingEffect { Effects[typeof(TEffect)] = typeof(TPlatformEffect); return this; }
        public IEffectsBuilder Add(Type TEffect, Type TPlatformEffect) { Effects[TEffect] = TPlatformEffect; return this; }
    }

    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : class, IApplication
        {
            builder.Services.TryAddSingleton<TApp>(sp => ActivatorUtilities.CreateInstance<TApp>(sp));
            builder.Services.TryAddSingleton<IApplication>(sp => sp.GetRequiredService<TApp>());
            return builder;
        }

        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder, Func<IServiceProvider, TApp> implementationFactory) where TApp : class, IApplication
        {
            builder.Services.TryAddSingleton<TApp>(implementationFactory);
            builder.Services.TryAddSingleton<IApplication>(sp => sp.GetRequiredService<TApp>());
            return builder;
        }

        public static MauiAppBuilder ConfigureFonts(this MauiAppBuilder builder, Action<IFontCollection> configureDelegate)
        {
            configureDelegate?.Invoke(FindSingleton<FontCollection>(builder));
            return builder;
        }

        public static MauiAppBuilder ConfigureMauiHandlers(this MauiAppBuilder builder, Action<IMauiHandlersCollection> configureDelegate)
        {
            configureDelegate?.Invoke(FindSingleton<MauiHandlersCollection>(builder));
            return builder;
        }

        public static MauiAppBuilder ConfigureEffects(this MauiAppBuilder builder, Action<IEffectsBuilder> configureDelegate)
        {
            var effects = new EffectsBuilder();
            configureDelegate?.Invoke(effects);
            builder.Services.AddSingleton(effects);
            return builder;
        }

        /// <summary>
        /// These three return the builder unchanged in this stub. In MAUI, each one registers
        /// services: image source services, the animation ticker and manager, and the dispatcher
        /// provider.
        /// </summary>
        public static MauiAppBuilder ConfigureImageSources(this MauiAppBuilder builder) => builder;
        public static MauiAppBuilder ConfigureAnimations(this MauiAppBuilder builder) => builder;
        public static MauiAppBuilder ConfigureDispatching(this MauiAppBuilder builder) => builder;

        static T FindSingleton<T>(MauiAppBuilder builder) where T : class
            => (T)builder.Services.First(d => d.ServiceType == typeof(T) && d.ImplementationInstance != null).ImplementationInstance;
    }
}
