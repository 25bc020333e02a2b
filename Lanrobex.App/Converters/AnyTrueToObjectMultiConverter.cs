/*
 * Multi-binding converter that returns the TrueValue object when any bound value is a bool true,
 * and FalseValue otherwise, including for a null array. Deriving from BindableObject lets both
 * outputs be set or bound in XAML. Implementing IMarkupExtension lets it be written inline, where
 * it supplies itself as the converter.
 */
using System.Globalization;

namespace Lanrobex.App.Converters
{
    public class AnyTrueToObjectMultiConverter : BindableObject, IMarkupExtension<IMultiValueConverter>, IMultiValueConverter
    {
        public static readonly BindableProperty FalseValueProperty = BindableProperty.Create(nameof(FalseValue), typeof(object), typeof(BoolToObjectConverter));
        public static readonly BindableProperty TrueValueProperty = BindableProperty.Create(nameof(TrueValue), typeof(object), typeof(BoolToObjectConverter));

        public object? FalseValue
        {
            get => GetValue(FalseValueProperty); set => SetValue(FalseValueProperty, value);
        }

        public object? TrueValue
        {
            get => GetValue(TrueValueProperty); set => SetValue(TrueValueProperty, value);
        }

        public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo? culture)
        {
            if (values != null)
            {
                // Non-bool entries such as null never count as true; for example [false, null,
                // true] picks TrueValue, while [false, null] picks FalseValue.
                if (values.Any(value => value is bool b && b))
                {
                    return TrueValue;
                }                
            }
            return FalseValue;
        }

        object[] IMultiValueConverter.ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();           
        }

        public IMultiValueConverter ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// The non-generic markup interface forwards to the typed ProvideValue, so both paths
        /// return this same instance.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ((IMarkupExtension<IMultiValueConverter>)this).ProvideValue(serviceProvider);
        }
    }
}
