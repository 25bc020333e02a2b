/*
 * Links an identity account's string Id and email confirmation to a Guid UserId.
 */
namespace Lanrobex.Domain.Models.Account;

public class IdentityAccountModel
{
    public string Id { get; set; }
    public string Email { get; set; }
    public bool EmailConfirmed { get; set; }
    
    public Guid UserId { get; set; }
}
