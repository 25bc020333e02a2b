/*
 * Holds only the Guid of the user whose email validation link is sent.
 */
namespace Lanrobex.Application.Requests.Account;

public class SendEmailValidationLinkRequest
{
    public Guid UserId { get; set; }
}
