/*
 * Carries the outcome of preparing one client for import: a success flag, an optional warning, the
 * client entity, whether that client is new, and any clients set aside.
 * PrepareImportResult.AddClientResult consumes it.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Import.Types;

namespace Lanrobex.App.Services.Import;

public class PrepareImportClientResult
{
    public PrepareImportClientResult(bool success, ErrorWarning warning, bool isNewClient, ClientEntity client,
        IEnumerable<ClientEntity> ignoredClients = null)
    {
        Success = success;
        Warning = warning;
        Client = client;
        IsNewClient = isNewClient;
        // When no ignored list is given, an empty list is used, so AddClientResult can pass it on
        // without a null check.
        IgnoredClients = ignoredClients ?? new List<ClientEntity>();
    }

    public bool Success { get; set; }
    public ErrorWarning Warning { get; set; }
    public ClientEntity Client { get; set; }
    public bool IsNewClient { get; set; }
    public IEnumerable<ClientEntity> IgnoredClients { get; }
}
