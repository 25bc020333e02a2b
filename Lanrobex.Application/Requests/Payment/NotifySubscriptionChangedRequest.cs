/*
 * Names the user whose subscription changed; the parameterless constructor is for deserialization
 * and the other one only stores the id.
 */
using System;

namespace Lanrobex.Application.Requests.Payment;

public class NotifySubscriptionChangedRequest
{
    [Obsolete("Constructor for deserialization")]
    public NotifySubscriptionChangedRequest()
    {
    }

    public NotifySubscriptionChangedRequest(Guid userId)
    {
        UserId = userId;
    }

    public Guid UserId { get; set; }
}
