namespace Lanrobex.App.Converters;

/// <summary>
/// True when the string is not null or empty (the IsStringNotNullOrEmptyConverter under the name other views use).
/// </summary>
public class StringNotNullOrEmptyBoolConverter : IsStringNotNullOrEmptyConverter
{
}
