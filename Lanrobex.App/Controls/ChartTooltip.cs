namespace Lanrobex.App.Controls;

/// <summary>
/// The content of a chart tooltip.
/// </summary>
public class ChartTooltip : ContentView
{
}
