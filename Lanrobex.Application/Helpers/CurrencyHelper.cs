/*
 * Builds currency information from the regions that RegionHelper.GetAllRegions returns, and looks
 * up a currency's display symbol from the .NET specific cultures. GetAllCurrencies and
 * CurrencyExists read the region list again on every call and keep nothing between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanrobex.Domain.Models.Helper;

namespace Lanrobex.Application.Helpers
{
    public static class CurrencyHelper
    {
        public static List<Currency> GetAllCurrencies()
        {
            // The dictionary is keyed by ISO currency code, so a code used by several regions
            // appears only once. The first region seen with that code supplies its names and
            // symbol.
            var currencies = new Dictionary<string, Currency>();

            var regions = RegionHelper.GetAllRegions();

            foreach (var regionInfo in regions)
            {
                if (!currencies.ContainsKey(regionInfo.ISOCurrencySymbol))
                {
                    currencies.Add(
                        regionInfo.ISOCurrencySymbol, 
                        new Currency(regionInfo.ISOCurrencySymbol, regionInfo.CurrencyEnglishName, regionInfo.CurrencyNativeName, regionInfo.CurrencySymbol)
                    );
                }
            }
            return currencies.Values.ToList();
        }

        internal static bool CurrencyExists(string isoCurrencySymbol)
        {
            return RegionHelper.GetAllRegions().FirstOrDefault(x => x.ISOCurrencySymbol == isoCurrencySymbol) != null;
        }

        public static string CurrencySymbol(string isoCurrencySymbol)
        {
            // This takes the first specific culture whose region uses the code, so when several
            // cultures share a currency, the symbol comes from whichever one .NET lists first. It
            // builds a RegionInfo for each culture on every call and returns an empty string when
            // nothing matches.
            var cInfo =
                CultureInfo.GetCultures(CultureTypes.SpecificCultures).Where(x => new RegionInfo(x.Name).ISOCurrencySymbol == isoCurrencySymbol).FirstOrDefault();
            if (cInfo != null)
            {
                return cInfo.NumberFormat.CurrencySymbol;
            }
            return string.Empty;
        }
    }
}
