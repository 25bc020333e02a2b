using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Dashboard;

/// <summary>
/// A point of the placeholder series that the empty charts draw.
/// </summary>
public class DummyChartDataPoint(string category, int count)
{
    public string Category { get; } = category;

    public int Count { get; } = count;
}

/// <summary>
/// Placeholder series drawn (greyed) by a chart that has no data.
/// </summary>
public static class DummyChartData
{
    /// <summary>
    /// A single point with count 1, so the placeholder pie is one full slice.
    /// </summary>
    public static ObservableCollection<DummyChartDataPoint> PieData { get; } = [new DummyChartDataPoint(string.Empty, 1)];
}
