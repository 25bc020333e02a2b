// Stand-in for Sentry.Maui (not served here; the core Sentry package is): UseSentry(options) hands the options on
// to SentrySdk.Init only when the DSN is a real URL, then applies the ConfigureScope actions. With the
// configurations' "<SENTRY_DSN>" placeholder nothing is initialised and Sentry stays disabled (no traffic).
using Microsoft.Maui.Hosting;

namespace Sentry.Maui
{
    public class SentryMauiOptions : SentryOptions
    {
        internal List<Action<Scope>> ScopeActions { get; } = new();

        public void ConfigureScope(Action<Scope> action) => ScopeActions.Add(action);
    }
}

namespace Microsoft.Maui.Hosting
{
    public static class SentryMauiAppBuilderExtensions
    {
        public static MauiAppBuilder UseSentry(this MauiAppBuilder builder, Action<Sentry.Maui.SentryMauiOptions> configureOptions)
        {
            var options = new Sentry.Maui.SentryMauiOptions();
            configureOptions?.Invoke(options);

            if (Uri.TryCreate(options.Dsn, UriKind.Absolute, out var dsn) && (dsn.Scheme == Uri.UriSchemeHttps || dsn.Scheme == Uri.UriSchemeHttp))
            {
                Sentry.SentrySdk.Init(options);
                foreach (var action in options.ScopeActions)
                    Sentry.SentrySdk.ConfigureScope(action);
            }

            return builder;
        }
    }
}
