/*
 * Supplies a display name by looking up the resource key given to the constructor in
 * Resources_Strings each time it is read.
 */
using System.ComponentModel;

namespace Lanrobex.Application.Resources;

public class LocalizedDisplayNameAttribute : DisplayNameAttribute
{
    private readonly string resourceName;

    public LocalizedDisplayNameAttribute(string resourceName)
    {
        this.resourceName = resourceName;
    }

    public override string DisplayName
    {
        // Without a culture argument this uses the current UI culture, and an unknown key yields
        // null.
        get { return Resources_Strings.ResourceManager.GetString(resourceName); }
    }
}
