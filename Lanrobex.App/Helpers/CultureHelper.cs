using Lanrobex.Application.Resources;

namespace Lanrobex.App.Helpers;

public static class CultureHelper
{
    /// <summary>
    /// The French value when the app runs in French, otherwise the English one.
    /// </summary>
    public static string GetString(string english, string french)
    {
        // Only the exact name "fr" selects French; every other name gives English.
        return Resources_Strings.CultureName == "fr" ? french : english;
    }
}
