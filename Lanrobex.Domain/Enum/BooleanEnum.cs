/*
 * Boolean as an enum; False is 0 and True is 1.
 */
namespace Lanrobex.Domain.Enum
{
    public enum BooleanEnum
    {
        False,
        True
    }
}
