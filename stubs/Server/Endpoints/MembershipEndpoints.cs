// Stand-in for the Lanrobex web server's Membership calls.
namespace Lanrobex.Stubs.Server;

public static class MembershipEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
