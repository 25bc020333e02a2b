// Stand-in for the Lanrobex web server's closure calls.
namespace Lanrobex.Stubs.Server;

public static class ClosureEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
