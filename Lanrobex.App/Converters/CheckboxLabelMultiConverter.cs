using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Label of a checkbox: TextChecked or TextUnchecked when given for the state, else Text.
/// </summary>
public class CheckboxLabelMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // The expected values are Text, IsChecked, TextChecked and TextUnchecked. With fewer than
        // four, the first value is returned, or null.
        if (values == null || values.Length < 4)
            return values?.FirstOrDefault();

        var text = values[0] as string;
        var isChecked = values[1] is bool b && b;
        var textChecked = values[2] as string;
        var textUnchecked = values[3] as string;

        // An empty or missing text for the current state falls back to Text.
        if (isChecked && !string.IsNullOrEmpty(textChecked))
            return textChecked;

        if (!isChecked && !string.IsNullOrEmpty(textUnchecked))
            return textUnchecked;

        return text;
    }
}
