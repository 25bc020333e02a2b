/*
 * Fetches a named resource in the fixed French or English culture from LocalizationConstants,
 * whatever the current culture is, and throws ApplicationException naming the key when GetString
 * finds nothing.
 */
using System.Resources;

namespace Lanrobex.Application.Extensions;

public static class ResourceManagerExtensions
{
    public static string GetStringFr(this ResourceManager resourceManager, string name)
    {
        string? label = resourceManager.GetString(name, LocalizationConstants.CultureInfoFr);
        // Absence is signalled by null, not empty; an empty resource value is returned as it is.
        if (label == null)
            throw new System.ApplicationException("No resource found with name '" + name + "'");
        return label;
    }

    public static string GetStringEn(this ResourceManager resourceManager, string name)
    {
        string? label = resourceManager.GetString(name, LocalizationConstants.CultureInfoEn);
        if (label == null)
            throw new System.ApplicationException("No resource found with name '" + name + "'");
        return label;
    }
}
