/*
 * Two-state change flag; Changed is 0, the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum ChangedEnum
{
    Changed,

    Unchanged
}
