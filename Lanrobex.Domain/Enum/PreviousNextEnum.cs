/*
 * Navigation direction: Previous, the default value, or Next.
 */
namespace Lanrobex.Domain.Enum;

public enum PreviousNextEnum
{
    Previous,

    Next
}
