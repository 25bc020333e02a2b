/*
 * Converts a MAUI colour to a SkiaSharp colour channel by channel, turning null into transparent.
 */
using SkiaSharp;

namespace Lanrobex.App.Helpers;

public static class ColorHelper
{
    public static SKColor ConvertToSKColor(Color color)
    {
        if (color is null) { return SKColors.Transparent; }

        color.ToRgba(out byte red, out byte green, out byte blue, out byte alpha);
        return new SKColor(red, green, blue, alpha);
    }
}
