/*
 * Two layout choices for displaying a from-to date range.
 */
namespace Lanrobex.Domain.Enum;

public enum FromToDateDisplayEnum
{
    DDDD1_DD1_MMM1_DDDD2_DD2_MMM2_YYYY2,

    DDDD1_DD1_MMM1_DD2_MMM2_YYYY2,
}
