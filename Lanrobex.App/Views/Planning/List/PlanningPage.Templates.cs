using Lanrobex.Application.Resources;

namespace Lanrobex.App.Views.Planning.List;

/// <summary>
/// The content of the "today" button of the scheduler header built by the compiled PlanningPage,
/// and the parent values its month cell template (MonthCellTemplate) looks resources up in.
/// </summary>
public partial class PlanningPage
{
    private sealed partial class MonthCellTemplate
    {
        /// <summary>
        /// The elements searched, first to last, for resources by MonthCellTemplate.FindResource.
        /// May be null.
        /// </summary>
        internal object[] parentValues;
    }

    /// <summary>
    /// Called through a DataTemplate, so each load creates a new label.
    /// </summary>
    private object LoadTodayButtonContent()
    {
        return new Label
        {
            Text = Resources_Strings.Planning_TodayButtonText,
            TextColor = (Color)FindPageResource("WhiteColor"),
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(10, 0)
        };
    }
}
