/*
 * Holds a required ranking for the top reservation chart. Each entry gives a medal, a reservation
 * count and lists of client names and ids, so one entry can cover several clients.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Dashboard.Datas;

public class TopReservationChartData(List<TopReservationData> ranking)
{
    public List<TopReservationData> Ranking { get; private set; } = ranking ?? throw new ArgumentNullException(nameof(ranking));
}

public class TopReservationData(MedalEnum medal, List<string> clientFullNames, List<Guid> clientIds, int reservationCount)
{
    public MedalEnum Medal { get; private set; } = medal;
    public List<string> ClientFullNames { get; private set; } = clientFullNames;
    public List<Guid> ClientIds { get; private set; } = clientIds;
    public int ReservationCount { get; set; } = reservationCount;
}
