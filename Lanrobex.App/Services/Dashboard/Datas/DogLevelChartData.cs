/*
 * Holds a required series of category counts for the dog level chart.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class DogLevelChartData(List<StringNumberPoint> serie)
{
    public List<StringNumberPoint> Serie { get; private set; } = serie ?? throw new ArgumentNullException(nameof(serie));
}
