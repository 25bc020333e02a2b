/*
 * Result of an email validation, built through two factories. Fail stores the message and always
 * reports the email as not already validated; Success clears the message and passes through
 * whether the email had already been validated.
 */
namespace Lanrobex.Application.Responses.Account
{
    public class EmailValidatedResultDto : ResultDto
    {
        public bool EmailAlreadyValidated { get; set; }
        public EmailValidatedResultDto() { }

        public static EmailValidatedResultDto Fail(string message)
        {
            return new EmailValidatedResultDto
            {
                Succeeded = false,
                Message = message,
                EmailAlreadyValidated = false
            };
        }

        public static EmailValidatedResultDto Success(bool alreadyValidated)
        {
            return new EmailValidatedResultDto
            {
                Succeeded = true,
                Message = null,
                EmailAlreadyValidated = alreadyValidated
            };
        }
    }
}
