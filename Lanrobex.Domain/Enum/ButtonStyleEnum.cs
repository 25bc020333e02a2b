/*
 * Button style choices; Delete is 0, the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum ButtonStyleEnum
{
    Delete,

    Normal,

    Outlined,

    Success,

    Secondary,
}
