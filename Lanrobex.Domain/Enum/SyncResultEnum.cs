/*
 * Outcomes of a sync: success, a generic error, or an unauthorized error.
 */
namespace Lanrobex.Domain.Enum;

public enum SyncResultEnum
{
    Success,
    ErrorGeneric,
    ErrorUnauthorized
}
