namespace Lanrobex.App.Converters;

/// <summary>
/// Inverts a bool (the InverseBoolConverter under the name other views use).
/// </summary>
public class InvertedBoolConverter : InverseBoolConverter
{
}
