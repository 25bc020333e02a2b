/*
 * Displays an alert box whose text color, background color and icon follow a chosen display style.
 * DisplayStyle is the only input that drives this. Whenever it changes, through its change
 * callback or its CLR setter, ChangeColors looks up resource colors and resets TextColor,
 * FrameBackgroundColor, IconText and IconFontFamily. Each of these raises PropertyChanged so
 * bindings on them refresh. The constructor runs ChangeColors once after InitializeComponent so
 * the default Error look is applied before any style is set.
 */
using Lanrobex.App.Controls;

namespace Lanrobex.App.Views;

/// <summary>
/// This an alert frame.
/// This is useful for displaying information for the user.
/// </summary>
public partial class _AlertFrame : ContentView
{
    public enum DisplayStyleEnum
    {
        Error,
        Success,
        Warning
    }

    /// <summary>
    /// Defaults to Error. The callback recomputes colors and icon whenever a new style value is
    /// stored, including values that arrive through a binding, since bindings call SetValue
    /// directly and bypass the CLR setter.
    /// </summary>
    public static readonly BindableProperty DisplayStyleProperty = BindableProperty.Create(nameof(DisplayStyle), typeof(DisplayStyleEnum), typeof(_AlertFrame), DisplayStyleEnum.Error, BindingMode.TwoWay, null, (bindable, oldValue, newValue) => ((_AlertFrame)bindable).ChangeColors());
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(_AlertFrame), null, BindingMode.TwoWay, null);
    public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(_AlertFrame), null, BindingMode.TwoWay, null);
    public static readonly BindableProperty ShowDefaultIconProperty = BindableProperty.Create(nameof(ShowDefaultIcon), typeof(bool), typeof(_AlertFrame), false, BindingMode.TwoWay, null);

    /// <summary>
    /// Set only by ChangeColors, and its setter raises PropertyChanged so a binding on TextColor
    /// picks up the new resource color.
    /// </summary>
    private Color textColor;
    public Color TextColor
    {
        get { return textColor; }
        set { textColor = value; OnPropertyChanged(nameof(TextColor)); }
    }

    /// <summary>
    /// The color of the alert frame container
    /// </summary>
    private Color frameBackgroundColor;
    public Color FrameBackgroundColor
    {
        get { return frameBackgroundColor; }
        set { frameBackgroundColor = value; OnPropertyChanged(nameof(FrameBackgroundColor)); }
    }

    private string iconText;
    public string IconText
    {
        get { return iconText; }
        set { iconText = value; OnPropertyChanged(nameof(IconText)); }
    }

    private string iconFontFamily;
    public string IconFontFamily
    {
        get { return iconFontFamily; }
        set { iconFontFamily = value; OnPropertyChanged(nameof(IconFontFamily)); }
    }

    public DisplayStyleEnum DisplayStyle
    {
        get
        {
            return (DisplayStyleEnum)GetValue(DisplayStyleProperty);
        }
        set
        {
            SetValue(DisplayStyleProperty, value);
            // Runs even when SetValue stored nothing new, so assigning the current style again
            // still repeats the resource lookups.
            ChangeColors();
        }
    }
    public string Text
    {
        get
        {
            return (string)GetValue(TextProperty);
        }
        set
        {
            SetValue(TextProperty, value);
        }
    }

    public FormattedString FormattedText
    {
        get
        {
            return (FormattedString)GetValue(FormattedTextProperty);
        }
        set
        {
            SetValue(FormattedTextProperty, value);
        }
    }

    public bool ShowDefaultIcon
    {
        get
        {
            return (bool)GetValue(ShowDefaultIconProperty);
        }
        set
        {
            SetValue(ShowDefaultIconProperty, value);
        }
    }

    public _AlertFrame()
	{
		InitializeComponent();
        // A bindable property's change callback does not fire for its default value, so without
        // this call a new frame would have no colors or icon until DisplayStyle is set to
        // something other than Error.
        ChangeColors();
    }

    private void ChangeColors()
    {
        // Each case sets all four display properties, so nothing from the previous style survives,
        // and every case uses the FA-S font family.
        switch (DisplayStyle)
        {
            case DisplayStyleEnum.Error:
                TextColor = App.CurrentApp.GetColorFromRessource("ErrorColor");
                FrameBackgroundColor = App.CurrentApp.GetColorFromRessource("ErrorBackgroundColor");
                IconText = "\uF06A";
                IconFontFamily = "FA-S";
                break;
            case DisplayStyleEnum.Warning:
                TextColor = App.CurrentApp.GetColorFromRessource("WarningColor");
                FrameBackgroundColor = App.CurrentApp.GetColorFromRessource("WarningBackgroundColor");
                IconText = "⚠";
                IconFontFamily = "FA-S";
                break;
            case DisplayStyleEnum.Success:
                TextColor = App.CurrentApp.GetColorFromRessource("SuccessColor");
                FrameBackgroundColor = App.CurrentApp.GetColorFromRessource("SuccessBackgroundColor");
                IconText = "\uF058";
                IconFontFamily = "FA-S";
                break;
            default:
                // Reached only by a value outside the three named members, for example
                // (DisplayStyleEnum)5 cast from an int.
                throw new NotImplementedException($"Unexpected DisplayStyle '{DisplayStyle}'");
        }
    }
}
