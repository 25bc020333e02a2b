/*
 * Test values for IStaticAppConfiguration: like production it rejects invalid certificates and
 * uses https, but it targets a separate test host and keeps the longer 300000 timeout.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Models.Configuration;

public class TestConfiguration : IStaticAppConfiguration
{
    public string WebServiceAPIKey => "<TEST_API_KEY>";
    public string LocalDatabasePassword => "<TEST_LOCAL_DATABASE_PASSWORD>";

    public bool AcceptInvalidCertificates => false;
    public int HttpTimeOutDuration => 300000;

    public string WebServiceURL => "https://api-test.service-host.example";
    public int DelaiBetweenHomePageRefreshInMinutes => 20;
    public string SentryDsn => "<SENTRY_DSN>";

    public EnvironmentEnum Environnement => EnvironmentEnum.Test;
}
