using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Models.Configuration;

public class DevConfiguration : IStaticAppConfiguration
{
    public string WebServiceAPIKey  => "<DEV_API_KEY>";
    public string LocalDatabasePassword  => "<DEV_LOCAL_DATABASE_PASSWORD>";

    public bool AcceptInvalidCertificates => true;
    public int HttpTimeOutDuration => 300000;

    public string WebServiceURL { get => "http://192.168.1.22:5000"; }
    public int DelaiBetweenHomePageRefreshInMinutes => 20;
    public string SentryDsn => "<SENTRY_DSN>";

    public EnvironmentEnum Environnement => EnvironmentEnum.Development;
}
