/*
 * Finds an organisation's clients who hold a still-usable membership begun before the start date,
 * yet have no live reservation from that date on, and lists the longest-absent first. Dates are
 * compared as DateTime tick counts written into the SQL text. Columns are aliased with nameof so
 * rows map onto FlopReservationEntity.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Database.Dashboard;

public class FlopReservationChartDataDao : DashboardDaoBase
{
	/// <summary>
	/// A membership counts as usable when it ends on or after Today, or never ends, and its
	/// activity has units left or no unit limit.
	/// </summary>
	public virtual async Task<List<FlopReservationEntity>> GetDataAsync(FlopReservationSerieParameter parameter)
	{
		// LastPresenceDate falls back to the latest membership start when the client has no
		// reservation, and it is never null: the EXISTS filter requires a membership starting
		// before StartDate, and the fallback subquery also counts that membership. Every
		// reservation found predates StartDate, since any later one excludes the client.
		var sqlCommand = $@"
select 
ClientId AS {nameof(FlopReservationEntity.ClientId)}, 
ClientFirstName AS {nameof(FlopReservationEntity.ClientFirstName)}, 
ClientLastName AS {nameof(FlopReservationEntity.ClientLastName)},
case when LastAppointmentDate is null THEN LastMembershipStartDate ELSE LastAppointmentDate END  AS {nameof(FlopReservationEntity.LastPresenceDate)}
FROM
(
	select 
	client.Id as ClientId, 
	client.FirstName as ClientFirstName, 
	client.LastName as ClientLastName,
	(
		select max(lastRegularAppointment.StartDate) 
		from ReservationEntity lastReservation
		inner join RegularAppointmentEntity lastRegularAppointment 
			on lastRegularAppointment.Id = lastReservation.RegularAppointmentId
		where lastReservation.IsCanceled = 0
		and lastReservation.IsDeleted = 0
		and lastReservation.ClientId = client.Id
	) AS LastAppointmentDate,
	-- Last Membership StartDate. We dont care if it is an active membership or not, 
	-- because it is only used to know the last presence when no reservation was made.
	(
		select Max(lastMembership.StartDate)
		from MembershipEntity lastMembership 
		where lastMembership.ClientId = client.Id
		AND lastMembership.IsDeleted = 0 
		AND lastMembership.StartDate < {parameter.StartDate.Ticks}
	) AS LastMembershipStartDate

	from ClientEntity client 
	where client.IsDeleted = 0
	and client.OrganisationId = '{parameter.OrganisationId:D}'
	and not exists (
		SELECT 1 from ReservationEntity reservation
		inner join RegularAppointmentEntity regularAppointment on regularAppointment.Id = reservation.RegularAppointmentId
		where reservation.IsCanceled = 0
		and reservation.IsDeleted = 0
		and reservation.ClientId = client.Id
		and regularAppointment.StartDate >= {parameter.StartDate.Ticks}
	)
	-- Abonnement actif qui a commencé avant la date de début.
	and EXISTS(Select 1 from MembershipActivityEntity membershipActivity
				inner join MembershipEntity membership on membership.Id = membershipActivity.MembershipId
				where membershipActivity.IsDeleted = 0
				AND membership.IsDeleted = 0 
				and (membership.EndDate is null OR membership.EndDate >= {parameter.Today.Ticks}) 
				AND membership.StartDate < {parameter.StartDate.Ticks}
				and membership.ClientId = client.Id
				and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0))

)
ORDER BY  {nameof(FlopReservationEntity.LastPresenceDate)}
{(parameter.MaxResultCount > 0 ? $" LIMIT {parameter.MaxResultCount}" : string.Empty)}
            
            ";

		// A MaxResultCount of zero or less omits LIMIT, so every matching client is returned.
		return await Connection.QueryAsync<FlopReservationEntity>(sqlCommand);
	}
}
