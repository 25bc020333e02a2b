namespace Lanrobex.Domain.Enum;

public enum EnvironmentEnum
{
    [DbCode("PRODUCTION")]
    PRODUCTION = 1,

    [DbCode("TEST")]
    TEST = 2,

    [DbCode("DEVELOPMENT")]
    DEVELOPMENT = 3
}
