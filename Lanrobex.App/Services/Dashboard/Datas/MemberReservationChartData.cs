/*
 * Holds required series of date points for active and inactive members, plus optional bounds that
 * may be null.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class MemberReservationChartData(List<DateNumberPoint> serieActive, List<DateNumberPoint> serieInactive, DateTime? minDate, DateTime? maxDate)
{
    public List<DateNumberPoint> SerieActive { get; private set; } = serieActive ?? throw new ArgumentNullException(nameof(serieActive));
    public List<DateNumberPoint> SerieInactive { get; private set; } = serieInactive ?? throw new ArgumentNullException(nameof(serieInactive));
    /// <summary>
    /// Null bounds are accepted as given, and nothing checks that MinDate precedes MaxDate.
    /// </summary>
    public DateTime? MinDate { get; private set; } = minDate;
    public DateTime? MaxDate { get; private set; } = maxDate;
}
