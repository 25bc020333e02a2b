/*
 * Severity choice between Error, the default value, and Warning.
 */
namespace Lanrobex.Domain.Enum;

public enum ErrorWarningEnum
{
    Error,

    Warning
}
