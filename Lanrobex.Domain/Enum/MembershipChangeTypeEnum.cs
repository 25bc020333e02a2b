/*
 * Kinds of change recorded on a membership; NameChanged is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum MembershipChangeTypeEnum
{
    NameChanged,

    SuspendedOrActivated,

    DurationChanged,

    ActivityRemainingUnitCountChanged,

    ActivityAdded,

    ActivityRemoved
}
