/*
 * Bundles the email, user, role and password given for a new identity account. Id is not a
 * constructor argument and has a public setter.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Account;

public class NewIdentityAccountRequest
{
    public NewIdentityAccountRequest(string email, UserModel user, RoleEnum role, string password)
    {
        Email = email;
        User = user;
        Role = role;
        Password = password;
        Id = Guid.Empty;
    }

    public string Email { get; set; }
    public UserModel User { get; set; }
    public RoleEnum Role { get; set; }
    public string Password { get; set; }
    public Guid Id { get; set; }
}
