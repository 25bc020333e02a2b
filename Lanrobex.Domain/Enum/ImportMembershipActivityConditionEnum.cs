/*
 * Conditions for importing a membership activity: Always, or IfUpdateUnitCountConfirmed.
 */
namespace Lanrobex.Domain.Enum;

public enum ImportMembershipActivityConditionEnum
{
    Always,

    IfUpdateUnitCountConfirmed,
}
