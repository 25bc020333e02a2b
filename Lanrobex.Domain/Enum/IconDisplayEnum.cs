/*
 * Whether to show an icon alone or with its description.
 */
namespace Lanrobex.Domain.Enum;

public enum IconDisplayEnum
{
    IconOnly,

    IconAndDescription,
}
