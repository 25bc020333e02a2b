/*
 * Wraps child markup in a content view, forwarding it to an inner container and exposing a
 * bindable padding that defaults to 20 on each side.
 */
namespace Lanrobex.App.Views.Settings;

[ContentProperty(nameof(InnerContent))]
public partial class SettingsCategory : ContentView
{
    public static readonly BindableProperty InternalPaddingProperty = BindableProperty.Create(nameof(InternalPadding),
        typeof(Thickness), typeof(SettingsCategory), new Thickness(20));

    public Thickness InternalPadding
    {
        get => (Thickness)GetValue(InternalPaddingProperty);
        set => SetValue(InternalPaddingProperty, value);
    }

    /// <summary>
    /// Child elements written in markup land here and go into ContentContainer, which exists only
    /// after InitializeComponent runs.
    /// </summary>
    public View InnerContent
    {
        get => ContentContainer.Content;
        set => ContentContainer.Content = value;
    }

    public SettingsCategory()
    {
        InitializeComponent();
    }
}
