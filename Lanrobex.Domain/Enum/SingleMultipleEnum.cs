/*
 * Choice between one and many; Single is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum SingleMultipleEnum
{
    Single,

    Multiple,
}
