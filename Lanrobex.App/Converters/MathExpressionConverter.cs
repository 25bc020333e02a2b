/*
 * Applies one arithmetic step from the parameter to the bound number: spaces are dropped, null
 * counts as 0, and an empty parameter or "x" returns the number itself.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Evaluates a simple expression on x given as parameter (e.g. "x*0.8").
/// </summary>
public class MathExpressionConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var x = value == null ? 0 : System.Convert.ToDouble(value);
        var expression = parameter?.ToString()?.Replace(" ", "");
        if (string.IsNullOrEmpty(expression) || expression == "x")
            return x;

        // The search skips the first character; for "x*0.8" it finds '*' at 1, reads 0.8
        // invariantly, and 10 becomes 8.
        var operatorIndex = expression.IndexOfAny(['*', '/', '+', '-'], 1);
        var operand = System.Convert.ToDouble(expression[(operatorIndex + 1)..], CultureInfo.InvariantCulture);
        return expression[operatorIndex] switch
        {
            '*' => x * operand,
            '/' => x / operand,
            '+' => x + operand,
            _ => x - operand,
        };
    }
}
