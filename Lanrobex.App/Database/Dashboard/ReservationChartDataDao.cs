/*
 * Counts an organisation's reservations per day, week or month over appointments starting from
 * StartDate inclusive to EndDate exclusive. The IsCanceled flag selects either the cancelled or
 * the kept reservations.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.App.Database.Dashboard;

public class ReservationChartDataDao : DashboardDaoBase
{

	public virtual async Task<List<DateNumberPointEntity>> GetDataAsync(ReservationSerieParameter parameter)
	{
		// This chart also supports Day; any value other than Day, Week or Month throws before
		// querying.
		var periodField = parameter.DateIntervalEnum switch
		{
			DateIntervalEnum.Day => ToDateField("regularAppointment.StartDate"),
			DateIntervalEnum.Week => ToStartWeekDateField("regularAppointment.StartDate"),
			DateIntervalEnum.Month => ToStartMonthDateField("regularAppointment.StartDate"),
			_ => throw new NotImplementedException($"Unexpected DateIntervalEnum '{parameter.DateIntervalEnum}'")
		};

		// IsCanceled is written into the text as a literal through ToSqlValue, so one query serves
		// both the booked series and the cancelled series. A period with no matching reservation
		// returns no row.
		var sqlCommand = $@"
            select 
            {periodField} as {nameof(DateNumberPointEntity.PeriodStartDate)},
	        count(*) as {nameof(DateNumberPointEntity.Count)}
            from ReservationEntity reservation
            inner join RegularAppointmentEntity regularAppointment on regularAppointment.Id = reservation.RegularAppointmentId
            where regularAppointment.IsDeleted = 0 
            and reservation.IsDeleted = 0
            and reservation.IsCanceled = {parameter.IsCanceled.ToSqlValue()}
            and regularAppointment.OrganisationId = '{parameter.OrganisationId:D}'
            and regularAppointment.StartDate >= {parameter.StartDate.Ticks}
            and regularAppointment.StartDate < {parameter.EndDate.Ticks}
            group by {nameof(DateNumberPointEntity.PeriodStartDate)}
            order by {nameof(DateNumberPointEntity.PeriodStartDate)}
            ";

		return await Connection.QueryAsync<DateNumberPointEntity>(sqlCommand);
	}
}
