/*
 * Result of a passwordless login, built through the Fail and Success factories below.
 */
namespace Lanrobex.Application.Responses.Account
{
    public class LoginPasswordlessResultDto : ResultDto
    {
        public ConnectedUserDto ConnectedUser { get; set; }
        public LoginPasswordlessResultDto() { }

        /// <summary>
        /// Sets Succeeded false, keeps the message and leaves ConnectedUser null.
        /// </summary>
        public static LoginPasswordlessResultDto Fail(string message)
        {
            return new LoginPasswordlessResultDto
            {
                Succeeded = false,
                Message = message,
                ConnectedUser = null
            };
        }

        /// <summary>
        /// Sets Succeeded true, clears Message and stores the connected user as given, without a
        /// null check.
        /// </summary>
        public static LoginPasswordlessResultDto Success(ConnectedUserDto connectedUser)
        {
            return new LoginPasswordlessResultDto
            {
                Succeeded = true,
                Message = null,
                ConnectedUser = connectedUser
            };
        }
    }
}
