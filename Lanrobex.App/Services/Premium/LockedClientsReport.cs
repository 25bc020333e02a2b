/*
 * Answers whether a client is locked: a null id list locks no client, while any other list locks
 * every client whose id it lacks, so an empty list locks all.
 */
using Lanrobex.App.Services.Client;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Sorts.Client;

namespace Lanrobex.App.Services.Premium
{
    public class LockedClientsReport
    {
        public LockedClientsReport(List<Guid> unlockedClientIds)
        {
            UnlockedClientIds = unlockedClientIds;
        }

        List<Guid> UnlockedClientIds;

        public bool IsLocked(Guid clientId)
        {
            return UnlockedClientIds != null && !UnlockedClientIds.Contains(clientId);
        }
    }
}
