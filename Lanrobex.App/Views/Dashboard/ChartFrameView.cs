/*
 * Wraps a dashboard chart in a CustomFrame with a title and a description above it. Title,
 * Description and FrameBackgroundColor are bindable properties that the inner controls read back
 * from this control. Whenever InnerContent changes, it is copied into a fixed ContentView slot, so
 * the host can swap the chart without rebuilding the frame.
 */
namespace Lanrobex.App.Views.Dashboard;

/// <summary>
/// The frame of a dashboard chart: title, description and the chart as inner content.
/// </summary>
public class ChartFrameView : ContentView
{
    /// <summary>
    /// The propertyChanged callback is what moves a new value into innerContentView; setting
    /// InnerContent to null empties the slot.
    /// </summary>
    public static readonly BindableProperty InnerContentProperty = BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(ChartFrameView), default(View), BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => ((ChartFrameView)bindable).OnInnerContentChanged());
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ChartFrameView));
    public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(ChartFrameView));
    public static readonly BindableProperty FrameBackgroundColorProperty = BindableProperty.Create(nameof(FrameBackgroundColor), typeof(Color), typeof(ChartFrameView));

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

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

    public Color FrameBackgroundColor
    {
        get => (Color)GetValue(FrameBackgroundColorProperty);
        set => SetValue(FrameBackgroundColorProperty, value);
    }

    /// <summary>
    /// The slot below the description that holds InnerContent.
    /// </summary>
    private readonly ContentView innerContentView = new ContentView();

    public ChartFrameView()
    {
        var titleLabel = new Label();
        // The source is this control, not the inherited BindingContext, so the label shows the
        // Title set on ChartFrameView even while BindingContext is a chart view model.
        titleLabel.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));

        var descriptionLabel = new Label();
        descriptionLabel.SetBinding(Label.TextProperty, new Binding(nameof(Description), source: this));

        var frame = new Lanrobex.App.Controls.CustomFrame
        {
            Content = new VerticalStackLayout
            {
                Children = { titleLabel, descriptionLabel, innerContentView }
            }
        };
        frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(FrameBackgroundColor), source: this));

        Content = frame;
    }

    private void OnInnerContentChanged()
    {
        innerContentView.Content = InnerContent;
    }
}
