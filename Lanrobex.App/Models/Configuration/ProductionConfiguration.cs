/*
 * Production values for IStaticAppConfiguration: certificates must be valid, the HTTP timeout of
 * 30000 is a tenth of the development and test values, and the service URL is a fixed https
 * address.
 */
using Lanrobex.Domain.Enum;


namespace Lanrobex.App.Models.Configuration;

public class ProductionConfiguration : IStaticAppConfiguration
{
    public string WebServiceAPIKey => "<PRODUCTION_API_KEY>";
    public string LocalDatabasePassword => "<PRODUCTION_LOCAL_DATABASE_PASSWORD>";

    public bool AcceptInvalidCertificates => false;
    public int HttpTimeOutDuration => 30000;


    public string WebServiceURL => "https://api.service-host.example";
    public int DelaiBetweenHomePageRefreshInMinutes => 20;
    public string SentryDsn => "<SENTRY_DSN>";

    public EnvironmentEnum Environnement => EnvironmentEnum.Production;
}
