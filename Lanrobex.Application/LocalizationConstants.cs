/*
 * Holds the default culture names, currency and country codes, plus shared French and English
 * CultureInfo instances.
 */
using System.Globalization;

namespace Lanrobex.Application;

public static class LocalizationConstants
{
    public const string DefaultCultureName = "en";
    public const string DefaultPreferedCultureName = "fr";
    public const string DefaultIsoCurrencySymbol = "EUR";
    public const string DefaultIsoCountryCode = "FRA";

    /// <summary>
    /// These are static and writable, so any caller can replace them.
    /// </summary>
    public static CultureInfo CultureInfoFr = new CultureInfo("fr");
    public static CultureInfo CultureInfoEn = new CultureInfo("en");
}
