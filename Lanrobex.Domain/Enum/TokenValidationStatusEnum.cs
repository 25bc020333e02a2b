/*
 * Reasons a token fails validation; no member stands for a valid token.
 */
namespace Lanrobex.Domain.Enum;

public enum TokenValidationStatusEnum
{
    Malformed,
    Expired,
    WrongUser,
    WrongPurpose,
}
