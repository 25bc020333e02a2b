/*
 * Builds a section with a title label above a content slot. Setting InnerContent fires a
 * property-changed callback that moves the given view into the inner ContentView. The title label
 * both shows Title and takes its visibility from it.
 */
namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A category of a page: a title above its inner content, on a background greyed when disabled.
/// </summary>
public class CategoryView : ContentView
{
    /// <summary>
    /// The callback casts bindable to CategoryView and runs on each new value, including a change
    /// back to null, which empties the slot.
    /// </summary>
    public static readonly BindableProperty InnerContentProperty = BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(CategoryView), default(View), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((CategoryView)bindable).OnInnerContentChanged());
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CategoryView));
    public static readonly BindableProperty UseDisabledBackgroundProperty = BindableProperty.Create(nameof(UseDisabledBackground), typeof(bool), typeof(CategoryView), false);
    public static readonly BindableProperty DefaultBackgroundColorProperty = BindableProperty.Create(nameof(DefaultBackgroundColor), typeof(Color), typeof(CategoryView));

    public View InnerContent
    {
        get => (View)GetValue(InnerContentProperty);
        set => SetValue(InnerContentProperty, value);
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool UseDisabledBackground
    {
        get => (bool)GetValue(UseDisabledBackgroundProperty);
        set => SetValue(UseDisabledBackgroundProperty, value);
    }

    public Color DefaultBackgroundColor
    {
        get => (Color)GetValue(DefaultBackgroundColorProperty);
        set => SetValue(DefaultBackgroundColorProperty, value);
    }

    /// <summary>
    /// These are field initializers, so both controls exist before the constructor binds and lays
    /// them out.
    /// </summary>
    private readonly Label titleLabel = new Label();
    private readonly ContentView innerContentView = new ContentView();

    public CategoryView()
    {
        titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        // Both bindings use the control itself as source, so they read this view's Title, not the
        // BindingContext's. StringNotNullOrEmptyBoolConverter turns that Title into the label's
        // IsVisible.
        titleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(Title), source: this, converter: new Converters.StringNotNullOrEmptyBoolConverter()));

        Content = new VerticalStackLayout
        {
            Children = { titleLabel, innerContentView }
        };
    }

    private void OnInnerContentChanged()
    {
        innerContentView.Content = InnerContent;
    }
}
