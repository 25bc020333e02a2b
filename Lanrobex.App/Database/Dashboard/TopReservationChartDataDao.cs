/*
 * Ranks an organisation's clients by how many live reservations they made on live appointments
 * starting from StartDate inclusive to EndDate exclusive. It returns the counts and names for the
 * top ranks.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Database.Dashboard;

public class TopReservationChartDataDao : DashboardDaoBase
{
	public virtual async Task<List<TopReservationEntity>> GetDataAsync(TopReservationSerieParameter parameter)
	{
		// DENSE_RANK gives tied counts the same rank, so MaxRankCount limits ranks, not rows. For
		// example, counts 9, 9, 7, 5 rank 1, 1, 2, 3, so MaxRankCount 2 returns three clients. A
		// MaxRankCount of zero or less keeps every client.
		var sqlCommand = $@"
select 
ReservationCount as {nameof(TopReservationEntity.ReservationCount)},
ClientId as {nameof(TopReservationEntity.ClientId)},
ClientFirstName as {nameof(TopReservationEntity.ClientFirstName)},
ClientLastName as {nameof(TopReservationEntity.ClientLastName)}
from 
(
            select 
            -- DENSE_RANK allow given a rank to each row, based on the ReservationCount. 
            -- Rows with Same ReservationCount has the same rank
            DENSE_RANK() OVER (ORDER BY count(*) Desc) AS ReservationRank,
	        count(*) as {nameof(TopReservationEntity.ReservationCount)},
	        reservation.ClientId as {nameof(TopReservationEntity.ClientId)},
	        client.FirstName as {nameof(TopReservationEntity.ClientFirstName)},
	        client.LastName as {nameof(TopReservationEntity.ClientLastName)}
            from ReservationEntity reservation
            inner join RegularAppointmentEntity regularAppointment on regularAppointment.Id = reservation.RegularAppointmentId
            inner join ClientEntity client on client.Id = reservation.ClientId
            where regularAppointment.IsDeleted = 0 
            and reservation.IsDeleted = 0
            and regularAppointment.IsCanceled = 0
            and reservation.IsCanceled = 0
            and regularAppointment.StartDate >= {parameter.StartDate.Ticks} 
            and regularAppointment.StartDate < {parameter.EndDate.Ticks}
            and regularAppointment.OrganisationId = '{parameter.OrganisationId:D}'
            group by reservation.ClientId
            order by {nameof(TopReservationEntity.ReservationCount)} desc
) 
WHERE 1=1
{(parameter.MaxRankCount > 0 ? $" AND ReservationRank <= {parameter.MaxRankCount}" : string.Empty)}
            
            ";

		// WHERE 1=1 lets the optional rank condition always begin with AND, whether or not it is
		// appended.
		return await Connection.QueryAsync<TopReservationEntity>(sqlCommand);
	}
}
