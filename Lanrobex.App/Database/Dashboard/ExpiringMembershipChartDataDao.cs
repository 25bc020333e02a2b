/*
 * Builds one SQL query for an organisation's memberships that are close to expiring, by end date
 * or by remaining units, and maps the rows to ExpiringMembershipEntity through the inherited
 * Connection. Each criterion is one branch of a UNION ALL that leaves the other branch's column
 * null. Grouping by membership and client then merges a membership that matches both criteria into
 * a single row with both values.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Database.Dashboard;

public class ExpiringMembershipChartDataDao : DashboardDaoBase
{
	/// <summary>
	/// Returns memberships whose end date falls between MembershipMinEndDate and the whole day of
	/// MembershipMaxEndDate, or whose summed remaining units are from 1 to
	/// MembershipMaxRemainingUnitCount, ordered by end date and then by unit count.
	/// </summary>
	public virtual async Task<List<ExpiringMembershipEntity>> GetDataAsync(ExpiringMembershipSerieParameter parameter)
	{
		// EndDate is compared with Ticks, and adding one day to the maximum keeps memberships that
		// end later on that last day. The unit branch sums only non-null counts: activities with
		// 3, null and 2 give 5, which passes a maximum of 5. If every count is null, the sum is
		// null and the comparisons drop the membership.
		var sqlCommand = $@"
			select 
			MembershipId as {nameof(ExpiringMembershipEntity.MembershipId)},
			MembershipName as {nameof(ExpiringMembershipEntity.MembershipName)},			
			ClientId as {nameof(ExpiringMembershipEntity.ClientId)},
			ClientFirstName as {nameof(ExpiringMembershipEntity.ClientFirstName)},
			ClientLastName as {nameof(ExpiringMembershipEntity.ClientLastName)},
			-- Note : Min(null, value) returns value
			Min(MembershipEndDate) as {nameof(ExpiringMembershipEntity.MembershipEndDate)},
			Min(MembershipRemainingUnitCount) as {nameof(ExpiringMembershipEntity.MembershipRemainingUnitCount)}
			
			from
			(
				select 
				membership.Id as MembershipId,
				membership.Name as MembershipName,
				client.Id as ClientId,
				client.FirstName as ClientFirstName,
				client.LastName as ClientLastName,
				membership.EndDate as MembershipEndDate,
				null as MembershipRemainingUnitCount
				from MembershipEntity membership 			
				inner join ClientEntity client on client.Id = membership.ClientId
				where membership.IsDeleted = 0
				and client.IsDeleted = 0
				and client.OrganisationId = '{parameter.OrganisationId:D}'
				and membership.EndDate is not null 
				and membership.EndDate < {parameter.MembershipMaxEndDate.AddDays(1).Ticks} 
				and membership.EndDate >= {parameter.MembershipMinEndDate.Ticks}
				-- Find active = with at least one unit
				and EXISTS (
					select 1 
					from MembershipActivityEntity membershipActivity
					where membershipActivity.IsDeleted = 0
					and membershipActivity.MembershipId = membership.Id 
					and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0))
	
				-- Active or suspended memberships that have less than X cumulative units remaining
				UNION ALL

				select 
				membership.Id as MembershipId,
				membership.Name as MembershipName,
				client.Id as ClientId,
				client.FirstName as ClientFirstName,
				client.LastName as ClientLastName,
				null as MembershipEndDate,
				(select sum(membershipActivity.RemainingUnitCount) 
				from MembershipActivityEntity membershipActivity
				where membershipActivity.IsDeleted = 0
				and membershipActivity.MembershipId = membership.Id 
				and membershipActivity.RemainingUnitCount is not null) as MembershipRemainingUnitCount
				from MembershipEntity membership 
				inner join ClientEntity client on client.Id = membership.ClientId
				where membership.IsDeleted = 0
				and client.IsDeleted = 0
				and client.OrganisationId = '{parameter.OrganisationId:D}'
				-- Find active = Date is running
				and (membership.EndDate is null or membership.EndDate >= {parameter.MembershipMinEndDate.Ticks}) -- Ticks of Today
				and MembershipRemainingUnitCount <= {parameter.MembershipMaxRemainingUnitCount}
				and MembershipRemainingUnitCount > 0 -- Ignore already expired memberships
			)
			GROUP BY MembershipId, MembershipName, ClientId, ClientFirstName, ClientLastName
			ORDER BY MembershipEndDate, MembershipRemainingUnitCount
            ";

		// Parameter values are already written into the SQL text, so no bound parameters are
		// passed.
		return await Connection.QueryAsync<ExpiringMembershipEntity>(sqlCommand);
	}
}
