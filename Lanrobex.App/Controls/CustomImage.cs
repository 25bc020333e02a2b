namespace Lanrobex.App.Controls;

/// <summary>
/// An image that can be tinted (TintColor) and desaturated (Saturation, 0 = grey scale).
/// </summary>
public class CustomImage : Image
{
    public static readonly BindableProperty TintColorProperty = BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CustomImage));
    /// <summary>
    /// Defaults to 1, the unchanged image; 0 gives grey scale. Written 1d because the property type
    /// is double.
    /// </summary>
    public static readonly BindableProperty SaturationProperty = BindableProperty.Create(nameof(Saturation), typeof(double), typeof(CustomImage), 1d);

    public Color TintColor
    {
        get => (Color)GetValue(TintColorProperty);
        set => SetValue(TintColorProperty, value);
    }

    public double Saturation
    {
        get => (double)GetValue(SaturationProperty);
        set => SetValue(SaturationProperty, value);
    }
}
