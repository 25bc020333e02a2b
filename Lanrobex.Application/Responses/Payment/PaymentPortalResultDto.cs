/*
 * Builds payment portal results through two factories: Fail sets a message and no URL, and Success
 * sets a URL and no message.
 */
namespace Lanrobex.Application.Responses.Payment;

public class PaymentPortalResultDto : ResultDto
{

    public string? SessionUrl { set; get; }


    public static PaymentPortalResultDto Fail(string message)
    {
        return new PaymentPortalResultDto { Succeeded = false, Message = message, SessionUrl = null };
    }

    public static PaymentPortalResultDto Success(string sessionUrl)
    {
        return new PaymentPortalResultDto { Succeeded = true, Message = null, SessionUrl = sessionUrl };
    }


}
