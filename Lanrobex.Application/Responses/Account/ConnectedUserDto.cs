/*
 * Describes a signed-in user: id, token with its expiry date, role and an optional client id. Only
 * the full constructor exists, so each instance is built with all five values.
 */
using Lanrobex.Domain.Enum;

using System;

namespace Lanrobex.Application.Responses.Account
{
    public class ConnectedUserDto
    {
        public ConnectedUserDto(Guid userId, string token, DateTime tokenExpirationDate, RoleEnum role, Guid? clientId)
        {
            UserId = userId;
            Token = token;
            TokenExpirationDate = tokenExpirationDate;
            Role = role;
            ClientId = clientId;
        }

        public Guid UserId { get; set; }
        public string Token { get; set; }
        public DateTime TokenExpirationDate { get; set; }
        public RoleEnum Role { get; set; }
        public Guid? ClientId { get; set; }
    }
}
