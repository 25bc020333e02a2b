/*
 * Gender values numbered from 1, stored under upper-case database codes.
 */
namespace Lanrobex.Domain.Enum;

public enum GenderEnum
{
    [DbCode("MALE")]
    Male = 1,

    [DbCode("FEMALE")]
    Female = 2,
}
