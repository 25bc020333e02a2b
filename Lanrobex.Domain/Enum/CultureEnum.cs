/*
 * Supported cultures stored as two-letter codes, numbered from 1 so 0 is no culture, with helpers
 * to test a name against those codes and list every value.
 */
using System.Linq;

namespace Lanrobex.Domain.Enum;

public enum CultureEnum
{
    [DbCode("en")]
    en = 1,

    [DbCode("fr")]
    fr = 2
}

public class CultureEnumHelper
{
    public static bool IsKnownCultureName(string cultureName, bool caseInsensitive = true)
    {
        if (string.IsNullOrEmpty(cultureName))
            return false;

        // With caseInsensitive true both sides are upper-cased, so "FR" matches fr; otherwise the
        // code must match exactly.
        return ((CultureEnum[])System.Enum.GetValues(typeof(CultureEnum))).Any(e => (caseInsensitive ? e.GetDbCode().ToUpper() == cultureName.ToUpper() : e.GetDbCode() == cultureName));
    }

    public static CultureEnum[] SupportedCultures
    {
        get => (CultureEnum[])System.Enum.GetValues(typeof(CultureEnum));
    }
}
