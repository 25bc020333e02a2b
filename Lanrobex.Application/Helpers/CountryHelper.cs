/*
 * Builds Country values from the regions returned by RegionHelper, keyed by three-letter ISO
 * region name so that each code appears once. The other methods look regions up by that code.
 */
using System.Collections.Generic;
using System.Linq;
using Lanrobex.Domain.Models.Helper;

namespace Lanrobex.Application.Helpers
{
    public static class CountryHelper
    {
        public static List<Country> GetAllCountries()
        {
            var countries = new Dictionary<string, Country>();

            var regions = RegionHelper.GetAllRegions();

            foreach (var regionInfo in regions)
            {
                // The first region seen for a three-letter code wins, and later regions with the
                // same code are skipped.
                if (!countries.ContainsKey(regionInfo.ThreeLetterISORegionName))
                {
                    countries.Add(
                        regionInfo.ThreeLetterISORegionName,
                        new Country(regionInfo.ThreeLetterISORegionName, regionInfo.TwoLetterISORegionName, regionInfo.EnglishName, regionInfo.NativeName)
                    );
                }
            }
            return countries.Values.ToList();
        }

        public static bool isValidIsoCountryCode(string threeLetterIsoCode)
        {
            // Matching uses ordinal, case-sensitive string equality.
            return RegionHelper.GetAllRegions().FirstOrDefault(x => x.ThreeLetterISORegionName == threeLetterIsoCode) != null;
        }

        public static string ConvertToTwoLetterIsoCode(string threeLetterIsoCode)
        {
            // Returns null when no region has the given code.
            return RegionHelper.GetAllRegions().FirstOrDefault(x => x.ThreeLetterISORegionName == threeLetterIsoCode)?.TwoLetterISORegionName;
        }
    }
}
