// Stand-in for the Lanrobex web server's sync: stores the rows a device pushes and answers with the organisation's
// rows written after the row version the device sends, and the new row version.
using Lanrobex.Application.Requests.Sync;
using Lanrobex.Application.Responses.Sync;

namespace Lanrobex.Stubs.Server;

public static class SyncEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapPost("/v1/Sync", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<SyncRequest>();
            var store = http.Store();
            http.ActAs(request.UserId);
            Guid organisationId = http.OrganisationId();
            if (request.Data != null)
                store.StoreAllRows(organisationId, request.Data);
            long.TryParse(request.FromRowVersion, out long fromRowVersion);
            var response = new SyncResponse { OrganisationId = organisationId, MaxRowVersion = store.RowVersion.ToString() };
            store.FillNewerRows(organisationId, fromRowVersion, response.Data);
            if (request.ServerAppConfigurationVersion != http.Settings().ServerAppConfigurationVersion)
                response.Data.ServerAppConfiguration = IdentityEndpoints.ServerAppConfiguration(http);
            return LanrobexServer.Json(response);
        });

        app.MapPost("/v1/Sync/Push", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<PushRequest>();
            http.ActAs(request.UserId);
            http.Store().StoreAllRows(http.OrganisationId(), request.Data);
            return LanrobexServer.Ok();
        });
    }
}
