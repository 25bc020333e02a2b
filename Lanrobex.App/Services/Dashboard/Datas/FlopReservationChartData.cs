/*
 * Holds a required ranking for the flop reservation chart. Each entry gives a client's id, full
 * name and number of days of absence.
 */
namespace Lanrobex.App.Services.Dashboard.Datas;

public class FlopReservationChartData(List<FlopReservationData> ranking)
{
    public List<FlopReservationData> Ranking { get; private set; } = ranking ?? throw new ArgumentNullException(nameof(ranking));
}

public class FlopReservationData(Guid clientId, string clientFullName, int numberOfDaysOfAbsence)
{
    public Guid ClientId { get; set; } = clientId;
    public string ClientFullName { get; set; } = clientFullName;
    public int NumberOfDaysOfAbsence { get; set; } = numberOfDaysOfAbsence;
}
