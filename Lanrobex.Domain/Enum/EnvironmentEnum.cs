/*
 * Deployment environments numbered from 1, stored under upper-case database codes.
 */
namespace Lanrobex.Domain.Enum;

public enum EnvironmentEnum
{
    [DbCode("PRODUCTION")]
    Production = 1,

    [DbCode("TEST")]
    Test = 2,

    [DbCode("DEVELOPMENT")]
    Development = 3
}
