/*
 * Two-way answer, OK or Cancel; OK is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum OKCancelEnum
{
    OK,

    Cancel
}
