/*
 * Special token value whose database code contains a space, unlike the member name.
 */
namespace Lanrobex.Domain.Enum;

public enum JwtTokenSpecialValueEnum
{
    [DbCode("USR BLOCKED")]
    USR_BLOCKED
}
