/*
 * Membership states stored under upper-case database codes, and listed by
 * MembershipStatusesFilter.
 */
namespace Lanrobex.Domain.Enum;


public enum MembershipStatusEnum
{
    [DbCode("ONGOING")]
    Ongoing,

    [DbCode("SUSPENDED")]
    Suspended,

    [DbCode("COMPLETED")]
    Completed,

    [DbCode("NO_MEMBERSHIP")]
    NoMembership
}
