/*
 * Holds required date series for active and canceled reservations, plus optional minimum and
 * maximum dates.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class ReservationChartData(List<DateNumberPoint> serieActiveReservations, List<DateNumberPoint> serieCanceledReservations,
                                  DateTime? minDate, DateTime? maxDate)
{
    public List<DateNumberPoint> SerieActiveReservations { get; private set; } =
        serieActiveReservations ?? throw new ArgumentNullException(nameof(serieActiveReservations));

    public List<DateNumberPoint> SerieCanceledReservations { get; private set; } =
        serieCanceledReservations ?? throw new ArgumentNullException(nameof(serieCanceledReservations));

    /// <summary>
    /// The bounds may be null and are stored without being compared to each other or to the series.
    /// </summary>
    public DateTime? MinDate { get; private set; } = minDate;
    public DateTime? MaxDate { get; private set; } = maxDate;
}
