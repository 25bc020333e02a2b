/*
 * Combines a pull of changes after a row version with a push of local changes for one user, plus
 * the configuration version the caller already holds; Data starts empty.
 */
using Lanrobex.Application.Responses.Sync;
using System;

namespace Lanrobex.Application.Requests.Sync
{
    public class SyncRequest
    {
        public Guid UserId { get; set; }
        public string FromRowVersion { get; set; }
        public int ServerAppConfigurationVersion { get; set; }
        public PushData Data { get; set; }

        public SyncRequest()
        {
            Data = new PushData();
        }
    }
}
