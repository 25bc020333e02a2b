/*
 * Supplies the header, item and footer content that the ClosureListPage list templates load. Each
 * Load method builds new controls on every call. Styles and converters are looked up by key
 * through FindResource and then cast, and the item layout binds to a ClosureItemViewModel.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.ViewModels.Closures.List;

namespace Lanrobex.App.Views.Closures.List;

/// <summary>
/// The header, item and footer templates of the closure list built by the compiled ClosureListPage:
/// the description of the actions, a closure (period, duration, reason, past/current/future), and a bottom space.
/// </summary>
public partial class ClosureListPage
{
    /// <summary>
    /// CreateContent builds a new instance of the actions description each time the header is
    /// loaded.
    /// </summary>
    private object LoadHeaderTemplate() => CreateActionsDescriptionTemplate().CreateContent();

    private object LoadItemTemplate()
    {
        var statusLabel = new Label { Padding = new Thickness(8, 2) };
        // The same PastCurrentFuture value drives the text, the foreground and the background
        // through three separate converters, so all three change together when it changes.
        statusLabel.SetBinding(Label.TextProperty, new Binding(nameof(ClosureItemViewModel.PastCurrentFuture), converter: (IValueConverter)FindResource("PastCurrentFutureEnumToLabelConverter")));
        statusLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(ClosureItemViewModel.PastCurrentFuture), converter: (IValueConverter)FindResource("PastCurrentFutureEnumToForegroundColorConverter")));
        statusLabel.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(ClosureItemViewModel.PastCurrentFuture), converter: (IValueConverter)FindResource("PastCurrentFutureEnumToBackgroundColorConverter")));

        var periodLabel = new Label { Style = (Style)FindResource("ItemTitleLabelStyle") };
        // Joins the two strings with a spaced hyphen: a start string "A" and an end string "B"
        // display as "A - B".
        periodLabel.SetBinding(Label.TextProperty, new MultiBinding
        {
            StringFormat = "{0} - {1}",
            Bindings = { new Binding(nameof(ClosureItemViewModel.StartDateTimeString)), new Binding(nameof(ClosureItemViewModel.EndDateTimeString)) }
        });

        var durationLabel = new Label { Style = (Style)FindResource("ItemBodySubLabelStyle") };
        durationLabel.SetBinding(Label.TextProperty, new Binding(nameof(ClosureItemViewModel.DurationLabel)));

        var reasonLabel = new Label { Style = (Style)FindResource("ItemBodyLabelStyle") };
        reasonLabel.SetBinding(Label.TextProperty, new Binding(nameof(ClosureItemViewModel.ClosureReasonLabel)));

        return new VerticalStackLayout
        {
            Padding = new Thickness(20, 10),
            Spacing = 5,
            Children = { statusLabel, periodLabel, durationLabel, reasonLabel }
        };
    }

    /// <summary>
    /// An empty transparent box 80 units high, leaving room below the last closure.
    /// </summary>
    private object LoadFooterTemplate() => new BoxView { HeightRequest = 80, Color = Colors.Transparent };
}
