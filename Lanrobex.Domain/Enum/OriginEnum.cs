/*
 * Origin categories numbered 1 to 4, each stored under its member name as database code.
 */
namespace Lanrobex.Domain.Enum;

public enum OriginEnum
{
    [DbCode("Breeder")]
    Breeder = 1,

    [DbCode("Individual")]
    Individual = 2,

    [DbCode("Association")]
    Association = 3,

    [DbCode("Other")]
    Other = 4,
}
