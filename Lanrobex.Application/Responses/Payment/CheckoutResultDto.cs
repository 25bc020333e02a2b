/*
 * Reports a checkout attempt as a success flag, a session URL and a message, which the single
 * constructor sets together.
 */
namespace Lanrobex.Application.Responses.Payment;

public class CheckoutResultDto
{
    public CheckoutResultDto(bool succeeded, string sessionUrl, string message)
    {
        Succeeded = succeeded;
        SessionUrl = sessionUrl;
        Message = message;
    }

    public string Message { get; set; }
    public bool Succeeded { get; set; }
    public string SessionUrl { get; set; }
}
