/*
 * Holds an issued token string with its expiry and role, plus the token settings: an expiry delay
 * in days that defaults to 30, and optional key, issuer and audience strings.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Account;

public class ConnexionTokenModel
{
    public ConnexionTokenModel(string tokenAsString, DateTime validTo, RoleEnum role)
    {
        TokenAsString = tokenAsString;
        ValidTo = validTo;
        Role = role;
    }

    public string TokenAsString { get; set; }
    public DateTime ValidTo { get; set; }
    public RoleEnum Role { get; set; }
}

public class ConnexionTokenParameters
{
    public int ExpirationDelayInDays { get; set; } = 30;
    
    public string? IdentitySettings_Key { get; set; }
    public string? IdentitySettings_Issuer { get; set; }
    public string? IdentitySettings_Audience { get; set; }
}
