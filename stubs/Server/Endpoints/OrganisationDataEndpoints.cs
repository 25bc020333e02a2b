// Stand-in for the Lanrobex web server's OrganisationData calls.
namespace Lanrobex.Stubs.Server;

public static class OrganisationDataEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
