/*
 * Registers the shared chart resources under string keys in the constructor, so charts can
 * reference them by key. Colours, palettes, heights and styles are all added there, and Palette
 * builds each palette as a list of brushes. Some colour keys hold a Color and others a
 * SolidColorBrush, so a consumer must apply each key to a property of the matching type.
 */
using Syncfusion.Maui.Charts;

namespace Lanrobex.App.Views.Dashboard;

/// <summary>
/// The resources shared by the dashboard charts: their colours, palettes, heights, tooltip and legend styles.
/// </summary>
public class ResourceDictionaryForCharts : ResourceDictionary
{
    public ResourceDictionaryForCharts()
    {
        // ResourceDictionary.Add throws when a key is already present, so each key may appear only
        // once here.
        Add("Color_NoData_Chart", Color.FromArgb("#C8C8C8"));
        Add("Color_ClientType_Chart", Color.FromArgb("#512BD4"));
        Add("Color_ClientsMapSnapshot_Chart", Color.FromArgb("#1ABC9C"));
        Add("Color_ExpiredMembership_Chart", Color.FromArgb("#E74C3C"));
        Add("Color_ExpiringMembership_Chart", Color.FromArgb("#E67E22"));
        Add("Color_FlopReservation_Chart", Color.FromArgb("#9B59B6"));
        Add("Color_TopReservation_Chart", Color.FromArgb("#F1C40F"));
        Add("Color_Reservation_Chart", Color.FromArgb("#3498DB"));
        // These three Color_Reservation keys are brushes, unlike the Color_MemberReservation keys
        // below, which are plain Color values.
        Add("Color_Reservation_ChartSelected", new SolidColorBrush(Color.FromArgb("#1F6FA8")));
        Add("Color_Reservation_SerieActive", new SolidColorBrush(Color.FromArgb("#3498DB")));
        Add("Color_Reservation_SerieCanceled", new SolidColorBrush(Color.FromArgb("#C8C8C8")));
        Add("Color_MemberReservation_Chart", Color.FromArgb("#2ECC71"));
        Add("Color_MemberReservation_ChartSelected", Color.FromArgb("#1E8449"));
        Add("Color_MemberReservation_SerieActive", Color.FromArgb("#2ECC71"));
        Add("Color_MemberReservation_SerieInactive", Color.FromArgb("#C8C8C8"));

        Add("ColorPalette_Dummy", Palette("#E0E0E0", "#EEEEEE", "#F5F5F5"));
        Add("ColorPalette_SerieClientType", Palette("#512BD4", "#1ABC9C", "#E67E22", "#C8C8C8"));
        Add("ColorPalette_SerieDayUnitCount", Palette("#E67E22", "#F1C40F"));

        // The d suffix stores the heights as double, the type of height properties such as
        // HeightRequest.
        Add("ChartDefaultHeight", 300d);
        Add("ChartExpiringMembershipHeight", 300d);

        // One tooltip behaviour instance is shared by every chart that references this key.
        Add("ChartTooltipBehavior", new ChartTooltipBehavior());
        Add("ChartTooltipLabelStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 12d }, new Setter { Property = Label.TextColorProperty, Value = Colors.White } } });
        Add("ChartSegmentedControlStyle", new Style(typeof(Syncfusion.Maui.Buttons.SfSegmentedControl)));
        Add("LegendBorderStyle", new Style(typeof(Border)));
        Add("LegendLabelStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 12d } } });
        Add("LegendLabelDetailStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 10d } } });
        Add("LegendLabelWithBorderStyle", new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = 12d } } });
        Add("NoDataBorderStyle", new Style(typeof(Border)));
        // The two ellipse fills use the same values, in the same order, as
        // ColorPalette_SerieDayUnitCount.
        Add("EllipseDayStyle", new Style(typeof(Microsoft.Maui.Controls.Shapes.Ellipse)) { Setters = { new Setter { Property = Microsoft.Maui.Controls.Shapes.Shape.FillProperty, Value = new SolidColorBrush(Color.FromArgb("#E67E22")) } } });
        Add("EllipseUnitStyle", new Style(typeof(Microsoft.Maui.Controls.Shapes.Ellipse)) { Setters = { new Setter { Property = Microsoft.Maui.Controls.Shapes.Shape.FillProperty, Value = new SolidColorBrush(Color.FromArgb("#F1C40F")) } } });
    }

    private static List<Brush> Palette(params string[] colors)
    {
        // Turns each string into a SolidColorBrush, keeping the order; Palette("#E67E22",
        // "#F1C40F") yields a list of two brushes.
        return colors.Select(color => (Brush)new SolidColorBrush(Color.FromArgb(color))).ToList();
    }
}
