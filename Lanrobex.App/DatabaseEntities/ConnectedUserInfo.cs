/*
 * Stores the signed-in user's ids, login credentials, JWT token and role as one database entity
 * row.
 */
namespace Lanrobex.App.DatabaseEntities
{
    using Lanrobex.App.DatabaseEntities.Base;
    using Lanrobex.Domain.Enum;

    public class ConnectedUserInfo : Entity
    {
        public Guid UserIdConnected { get; set; }

        public Guid UserId { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public string JwtToken { get; set; }

        public RoleEnum Role { get; set; }
    }
}
