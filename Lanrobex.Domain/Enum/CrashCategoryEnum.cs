/*
 * Crash report categories; each upper-case member is stored under a mixed-case database code, and
 * ConvertFromDbCodeSafe matches that code case-sensitively.
 */
namespace Lanrobex.Domain.Enum;

public enum CrashCategoryEnum
{
    [DbCode("Uncaught")]
    UNCAUGHT,

    [DbCode("Database")]
    DATABASE,

    [DbCode("AppLink")]
    APPLINK,

    [DbCode("DataLoading")]
    DATALOADING,

    [DbCode("Sync")]
    SYNC,

    [DbCode("Warning")]
    WARNING,

    [DbCode("UI")]
    UI,
}
