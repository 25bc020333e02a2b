/*
 * Returns pulled data with a MaxRowVersion string and the organisation id; Data starts as an empty
 * SyncResponseData.
 */
using System;

namespace Lanrobex.Application.Responses.Sync
{
    public class SyncResponse
    {
        public string MaxRowVersion { get; set; }
        public Guid OrganisationId { get; set; }
        public SyncResponseData Data { get; set; }

        public SyncResponse()
        {
            Data = new SyncResponseData();
        }
    }
}
