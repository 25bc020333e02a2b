// Stand-in for the Lanrobex web server's Reservation calls.
namespace Lanrobex.Stubs.Server;

public static class ReservationEndpoints
{
    public static void Map(WebApplication app)
    {
    }
}
