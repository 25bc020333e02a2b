/*
 * Pairs a user id with a batch of changes to upload; the constructor starts Data as an empty
 * PushData so it is never null on a new instance.
 */
using Lanrobex.Application.Responses.Sync;

using System;

namespace Lanrobex.Application.Requests.Sync
{
    public class PushRequest
    {
        public Guid UserId { get; set; }
        public PushData Data { get; set; }
        public PushRequest()
        {
            Data = new Responses.Sync.PushData();
        }
    }
}
