/*
 * Counts each client's live reservations per week or month for an organisation. Only appointments
 * starting from StartDate inclusive to EndDate exclusive are counted.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.App.Database.Dashboard;

public class MemberReservationChartDataDao : DashboardDaoBase
{
	public async Task<List<ClientWithReservationEntity>> GetClientsWithReservationAsync(MemberReservationSerieParameter parameter)
	{
		// Only Week and Month are handled; Day or any other interval throws before any query runs.
		var periodField = parameter.DateIntervalEnum switch
		{
			DateIntervalEnum.Week => ToStartWeekDateField("regularAppointment.StartDate"),
			DateIntervalEnum.Month => ToStartMonthDateField("regularAppointment.StartDate"),
			_ => throw new NotImplementedException($"Unexpected DateIntervalEnum '{parameter.DateIntervalEnum}'")
		};

		// Grouping by the PeriodStartDate alias plus ClientId yields one row per client per
		// period, so a client booking three times in one week gets Count 3 for that week.
		var sqlCommand = $@"
			select 
				{periodField} as {nameof(ClientWithReservationEntity.PeriodStartDate)},
				reservation.ClientId as {nameof(ClientWithReservationEntity.ClientId)},
				count(*) as {nameof(ClientWithReservationEntity.Count)}
			from ReservationEntity reservation
			inner join RegularAppointmentEntity regularAppointment 
				on regularAppointment.Id = reservation.RegularAppointmentId
			where regularAppointment.IsDeleted = 0 
			and regularAppointment.StartDate >= {parameter.StartDate.Ticks}
			and regularAppointment.StartDate < {parameter.EndDate.Ticks}
			and reservation.IsDeleted = 0
			and reservation.IsCanceled = 0
			and regularAppointment.OrganisationId = '{parameter.OrganisationId:D}'
			group by {nameof(ClientWithReservationEntity.PeriodStartDate)}, reservation.ClientId
			order by {nameof(ClientWithReservationEntity.PeriodStartDate)}, reservation.ClientId
			";

		return await Connection.QueryAsync<ClientWithReservationEntity>(sqlCommand);
	}
}
