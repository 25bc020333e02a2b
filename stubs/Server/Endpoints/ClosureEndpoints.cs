// Stand-in for the Lanrobex web server's closure calls: a closure is saved (cancelling the appointments the trainer
// chose to cancel, with their reservations) or deleted.
using Lanrobex.Application.Requests.OrganisationData;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Stubs.Server;

public static class ClosureEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/v1/Closure", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<InsertUpdateClosureRequest>();
            request.Closure.OrganisationId = http.OrganisationId();
            http.Store().Upsert(http.OrganisationId(), request.Closure);
            ReservationEndpoints.CancelAppointments(http, request.RegularAppointmentIdsToCancel ?? new(), request.Closure.Message);
            return LanrobexServer.Ok();
        });

        app.MapDelete("/v1/Closure/{id:guid}", (HttpContext http, Guid id) =>
            http.Store().Delete<ClosureDto>(http.OrganisationId(), id) ? LanrobexServer.Ok() : LanrobexServer.Refuse("Unknown closure."));
    }
}
