/*
 * Builds a RegionInfo for each specific culture the runtime reports, skipping the culture with
 * LCID 127.
 */
namespace Lanrobex.Application.Helpers;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;

public static class RegionHelper
{
   /// <summary>
   /// Several cultures can share a country, so one region can appear more than once, and the query
   /// is evaluated lazily.
   /// </summary>
   public static IEnumerable<RegionInfo> GetAllRegions()
    {
        return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                          .Where(culture => culture.LCID != 127) 
                          .Select(x => new RegionInfo(x.Name));
    }

}
