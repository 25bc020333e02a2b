/*
 * Like ContentActionEnum plus an Inserted outcome, which is the default value 0.
 */
namespace Lanrobex.Domain.Enum;

public enum ContentActionExEnum
{
    Inserted,

    Updated,

    Deleted,

    Unchanged
}
