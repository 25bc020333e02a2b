/*
 * Holds constant font family alias strings for three icon styles.
 */
namespace Lanrobex.App.Helpers;

public static class FontFamilies
{
    public const string FontAwesome_Regular = "FA-R";
    public const string FontAwesome_Solid = "FA-S";
    public const string FontAwesome_Brands = "FA-B";
}
