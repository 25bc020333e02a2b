namespace Lanrobex.App.Models.Configuration;

/// <summary>
/// Static configuration settings of the application.
/// </summary>
public interface IStaticAppConfiguration
{
    /// <summary>
    /// Gets the password of the local database.
    /// </summary>
    string LocalDatabasePassword { get; }

    /// <summary>
    /// Gets a value indicating whether invalid certificates are accepted.
    /// </summary>
    bool AcceptInvalidCertificates { get; }

    /// <summary>
    /// Gets the HTTP timeout duration.
    /// </summary>
    int HttpTimeOutDuration { get; }

    /// <summary>
    /// Gets the web service API key.
    /// </summary>
    string WebServiceAPIKey { get; }

    /// <summary>
    /// Gets the web service URL.
    /// </summary>
    string WebServiceURL { get; }

    /// <summary>
    /// Gets the delay between two home page refreshes, in minutes.
    /// </summary>
    int DelaiBetweenHomePageRefreshInMinutes { get; }

    /// <summary>
    /// Gets the Sentry DSN.
    /// </summary>
    string SentryDsn { get; }

    /// <summary>
    /// Gets the deployment environment.
    /// </summary>
    Domain.Enum.EnvironmentEnum Environnement { get; }
}
