/*
 * Holds a required series of date points for the new membership chart, with optional, unchecked
 * minimum and maximum dates.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class NewMembershipChartData(List<DateNumberPoint> serie, DateTime? minDate, DateTime? maxDate)
{
    public List<DateNumberPoint> Serie { get; private set; } = serie ?? throw new ArgumentNullException(nameof(serie));
    public DateTime? MinDate { get; private set; } = minDate;
    public DateTime? MaxDate { get; private set; } = maxDate;
}
