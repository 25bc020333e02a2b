/*
 * Counts new memberships per week or month for an organisation, bucketed by creation date from
 * StartDate inclusive to EndDate exclusive.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.App.Database.Dashboard;

public class NewMembershipChartDataDao : DashboardDaoBase
{

	public virtual async Task<List<DateNumberPointEntity>> GetDataAsync(NewMembershipSerieParameter parameter)
	{
		// Day is not handled here; any interval other than Week or Month throws before querying.
		var periodField = parameter.DateIntervalEnum switch
		{
			DateIntervalEnum.Week => ToStartWeekDateField("membership.CreationDate"),
			DateIntervalEnum.Month => ToStartMonthDateField("membership.CreationDate"),
			_ => throw new NotImplementedException($"Unexpected DateIntervalEnum '{parameter.DateIntervalEnum}'")
		};

		// The join to ClientEntity scopes memberships by their client's OrganisationId. A period
		// with no new membership produces no row.
		var sqlCommand = $@"
            select 
            {periodField} as {nameof(DateNumberPointEntity.PeriodStartDate)},
	        count(*) as {nameof(DateNumberPointEntity.Count)}
            from MembershipEntity membership
            inner join ClientEntity client on client.Id = membership.ClientId
            where membership.IsDeleted = 0
            and client.OrganisationId = '{parameter.OrganisationId:D}'
            and membership.CreationDate >= {parameter.StartDate.Ticks}
            and membership.CreationDate < {parameter.EndDate.Ticks}
            group by {nameof(DateNumberPointEntity.PeriodStartDate)}
            order by {nameof(DateNumberPointEntity.PeriodStartDate)}
            ";

		return await Connection.QueryAsync<DateNumberPointEntity>(sqlCommand);
	}
}
