/*
 * Result of a registration. Fail stores the message with a null UserId; Success clears the message
 * and stores the new user's id. UserId is nullable so a failed result carries no id rather than
 * Guid.Empty.
 */
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class RegisterResultDto : ResultDto
    {
        public Guid? UserId { get; set; }
        public RegisterResultDto() { }

        public static RegisterResultDto Fail(string message)
        {
            return new RegisterResultDto
            {
                Succeeded = false,
                Message = message,
                UserId = null
            };
        }

        public static RegisterResultDto Success(Guid userId)
        {
            return new RegisterResultDto
            {
                Succeeded = true,
                Message = null,
                UserId = userId
            };
        }
    }
}
