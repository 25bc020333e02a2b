/*
 * Holds a required series of category counts for the client type chart.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class ClientTypeChartData(List<StringNumberPoint> serie)
{
    public List<StringNumberPoint> Serie { get; private set; } = serie ?? throw new ArgumentNullException(nameof(serie));
}
