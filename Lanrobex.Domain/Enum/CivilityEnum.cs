/*
 * Civility values numbered from 1; Ms is stored under the database code "Mrs", not its member
 * name.
 */
namespace Lanrobex.Domain.Enum;

public enum CivilityEnum
{
    [DbCode("Mr")]
    Mr = 1,

    [DbCode("Mrs")]
    Ms = 2,
}
