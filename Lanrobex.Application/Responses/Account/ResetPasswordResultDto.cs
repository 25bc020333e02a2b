/*
 * Result of a password reset. Fail sets Succeeded false, keeps the message and leaves
 * ConnectedUser null; Success sets Succeeded true, clears Message and stores the given connected
 * user.
 */
namespace Lanrobex.Application.Responses.Account
{
    public class ResetPasswordResultDto : ResultDto
    {
        public ConnectedUserDto ConnectedUser { get; set; }
        public ResetPasswordResultDto() { }

        public static ResetPasswordResultDto Fail(string message)
        {
            return new ResetPasswordResultDto
            {
                Succeeded = false,
                Message = message,
                ConnectedUser = null
            };
        }

        public static ResetPasswordResultDto Success(ConnectedUserDto connectedUser)
        {
            return new ResetPasswordResultDto
            {
                Succeeded = true,
                Message = null,
                ConnectedUser = connectedUser
            };
        }
    }
}
