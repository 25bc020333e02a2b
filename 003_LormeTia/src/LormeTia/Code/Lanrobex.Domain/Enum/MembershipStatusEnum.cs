namespace Lanrobex.Domain.Enum;


public enum MembershipStatusEnum
{
    [DbCode("ONGOING")]
    ONGOING,

    [DbCode("SUSPENDED")]
    SUSPENDED,

    [DbCode("COMPLETED")]
    COMPLETED,

    [DbCode("NO_MEMBERSHIP")]
    NO_MEMBERSHIP
}
