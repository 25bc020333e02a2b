/*
 * Development values for IStaticAppConfiguration, marked EnvironmentEnum.Development. Unlike
 * production it accepts invalid certificates and uses a timeout ten times longer, and its server
 * URL is re-evaluated on every access.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Models.Configuration;

public class DevConfiguration : IStaticAppConfiguration
{
    public string WebServiceAPIKey  => "<DEV_API_KEY>";
    public string LocalDatabasePassword  => "<DEV_LOCAL_DATABASE_PASSWORD>";

    public bool AcceptInvalidCertificates => true;
    public int HttpTimeOutDuration => 300000;

    // The development server: LANROBEX_WEBSERVICE_URL when set, otherwise the server on this machine
    public string WebServiceURL { get => Environment.GetEnvironmentVariable("LANROBEX_WEBSERVICE_URL") ?? "http://127.0.0.1:5000"; }
    public int DelaiBetweenHomePageRefreshInMinutes => 20;
    public string SentryDsn => "<SENTRY_DSN>";

    public EnvironmentEnum Environnement => EnvironmentEnum.Development;
}
