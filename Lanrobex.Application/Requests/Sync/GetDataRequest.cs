/*
 * Asks for one user's data that changed after the given row version string.
 */
using System;

namespace Lanrobex.Application.Requests.Sync
{
    public class GetDataRequest
    {
        public string FrowRowVersion { get; set; }
        public Guid UserId { get; set; }
    }
}
