/*
 * Carries the user and token for an email validation, set through the two-argument constructor.
 */
namespace Lanrobex.Application.Requests.Account;

public class ValidateEmailRequest
{
    public Guid UserId { get; set; }
    public string Token { get; set; }

    /// <summary>
    /// Marked obsolete so that code calling it directly is warned, while the public parameterless
    /// constructor stays available.
    /// </summary>
    [System.Obsolete("Constructor used for deserialization")]
    public ValidateEmailRequest()
    {
    }

    public ValidateEmailRequest(Guid userId, string token)
    {
        UserId = userId;
        Token = token;
    }
}
