/*
 * Request carrying a connected user's id. The obsolete parameterless constructor serves
 * deserializers, and the other constructor serves code.
 */
namespace Lanrobex.Application.Requests.Account;

public class PrepareLoginPasswordlessRequest
{
    public Guid UserIdConnected { get; set; }

    [System.Obsolete("Constructor used for deserialization")]
    public PrepareLoginPasswordlessRequest()
    {
    }

    public PrepareLoginPasswordlessRequest(Guid userIdConnected)
    {
        UserIdConnected = userIdConnected;
    }
}
