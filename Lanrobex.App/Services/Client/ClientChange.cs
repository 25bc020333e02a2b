/*
 * Wraps a client entity that must not be null and clears its pending changes in one call that
 * returns the same wrapper, so calls can be chained.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Services.Client;

public class ClientChange
{
    public readonly ClientEntity Client;

    public ClientChange(ClientEntity client)
    {
        ArgumentNullException.ThrowIfNull(client);

        this.Client = client;
    }

    public ClientChange ClearPendingChanges()
    {
        this.Client?.ClearPendingChanges();
        return this;
    }
}
