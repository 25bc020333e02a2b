/*
 * Lets a button style enum value fetch its global app style through ResourceHelper.
 */
using Lanrobex.App.Helpers;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Extensions;

public static class ButtonStyleExtensions
{
    public static Style GetButtonStyle(this ButtonStyleEnum buttonStyle) => ResourceHelper.GetButtonStyle(buttonStyle);
}
