/*
 * Returns the login token created when a passwordless login is prepared; the parameterless
 * constructor leaves it null.
 */
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class PrepareLoginPasswordlessResponse
    {
        [Obsolete("Constructor for deserialization")]
        public PrepareLoginPasswordlessResponse() { }

        public PrepareLoginPasswordlessResponse(string loginToken)
        {
            LoginToken = loginToken;
        }

        public string LoginToken { get; set; }
    }
}
