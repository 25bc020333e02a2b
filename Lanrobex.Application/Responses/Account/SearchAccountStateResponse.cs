/*
 * Reports the state found when searching for an account, as a single enum value.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Account
{
    public class SearchAccountStateResponse
    {
        public AccountSearchedStateEnum State { get; set; }
    }
}
