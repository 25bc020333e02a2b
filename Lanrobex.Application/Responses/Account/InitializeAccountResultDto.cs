/*
 * Result of initializing an account, built through the Fail and Success factories below.
 */
namespace Lanrobex.Application.Responses.Account
{
    public class InitializeAccountResultDto : ResultDto
    {
        public ConnectedUserDto ConnectedUser { get; set; }

        public InitializeAccountResultDto() { }

        /// <summary>
        /// Sets Succeeded false, keeps the message and leaves no connected user.
        /// </summary>
        public static InitializeAccountResultDto Fail(string message)
        {
            return new InitializeAccountResultDto
            {
                Succeeded = false,
                Message = message,
                ConnectedUser = null
            };
        }

        /// <summary>
        /// Sets Succeeded true, clears Message and stores the given connected user, which is not
        /// checked for null.
        /// </summary>
        public static InitializeAccountResultDto Success(ConnectedUserDto connectedUser)
        {
            return new InitializeAccountResultDto
            {
                Succeeded = true,
                Message = null,
                ConnectedUser = connectedUser
            };
        }
    }
}
