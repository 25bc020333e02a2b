using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Width of a column: FixedValue for the column holding the radio (left when IsRadioLeft), Star for the other.
/// </summary>
public class BoolToGridLengthMultiConverter : MultiConverterBase
{
    public bool IsFirstColumn { get; set; }

    public double FixedValue { get; set; }

    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // values[0]: IsRadioLeft
        var isRadioLeft = values != null && values.Length > 0 && values[0] is bool b && b;
        // When IsRadioLeft is true, the first column gets FixedValue and the second gets Star, and
        // the reverse when it is false. A missing value counts as false.
        return isRadioLeft == IsFirstColumn ? new GridLength(FixedValue) : GridLength.Star;
    }
}
