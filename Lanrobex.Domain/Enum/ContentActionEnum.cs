/*
 * Outcomes of applying content: updated, deleted or unchanged, with no inserted case unlike
 * ContentActionExEnum.
 */
namespace Lanrobex.Domain.Enum;

public enum ContentActionEnum
{
    Updated,

    Deleted,

    Unchanged
}
