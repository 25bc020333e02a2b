/*
 * Connection availability states, each stored under an upper-case database code.
 */
namespace Lanrobex.Domain.Enum;

public enum AllowConnexionEnum
{
    [DbCode("AVAILABLE")]
    Available,

    [DbCode("MAINTENANCE")]
    Maintenance,

    [DbCode("UPDATE_REQUESTED")]
    UpdateRequested
}
