/*
 * Builds one SQLite SELECT over clients as text, adding an AND clause for each filter criterion
 * that is set, then an ORDER BY and an optional LIMIT, and runs it on the inherited Connection.
 * GetAllAsync assembles the clauses and SqlSortColumns turns the sort value into column text. The
 * membership status clauses are subqueries on MembershipEntity and MembershipActivityEntity rows
 * with IsDeleted=0, and they all reuse one activity restriction computed from the filter. Dates
 * are compared as DateTime.Today tick counts, and only Email is passed as a bound parameter; every
 * other value is written into the SQL text.
 */
using System.Text;
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Sorts.Client;

namespace Lanrobex.App.Database.Client;

public class ClientDao : BaseEntityDao<ClientEntity>
{
    /// <summary>
    /// A null filter returns every client in the chosen order; a maxResultCount of zero or less
    /// adds no LIMIT.
    /// </summary>
    public async Task<List<ClientEntity>> GetAllAsync(ClientFilter filter, ClientSortEnum sort = ClientSortEnum.LastNameFirstName, int maxResultCount = 0)
    {
        const string clientTableAlias = "client";
        var parameters = new List<object>();
        // The LEFT OUTER JOIN keeps clients that have no UserId, and its users alias is needed by
        // the account activation clause further down; WHERE 1=1 lets every later clause start with
        // AND.
        var sb = new StringBuilder($"SELECT {clientTableAlias}.* from {nameof(ClientEntity)} {clientTableAlias} " +
                                   $@"
                   LEFT OUTER JOIN {nameof(UserEntity)} users 
                     ON users.{nameof(UserEntity.Id)} = {clientTableAlias}.{nameof(ClientEntity.UserId)}
                   WHERE 1=1 ");

        if (filter != null)
        {
            sb.AppendLine(GetBaseFilter(filter, clientTableAlias));

            // When no activities are given, the restriction becomes " 1 = 1 " so it can be placed
            // in every subquery unchanged. It refers to the alias membershipActivity, so any
            // subquery that uses it must give its activity table that alias. For example, two
            // Guids produce IN ('x','y'), each written in D format.
            bool filterActivitiesOnMembershipActivities = filter.IncludedActivities is { Count: > 0 };
            string membershipActivityFilter = filterActivitiesOnMembershipActivities
                ? $" membershipActivity.{nameof(MembershipActivityEntity.ActivityId)} IN ('{string.Join("','", filter.IncludedActivities.Select(guid => guid.ToString("D")))}') "
                : " 1 = 1 ";

            if (filterActivitiesOnMembershipActivities)
            {
                // With activities given, the client needs at least one membership that has
                // IsDeleted=0 and a membership activity that has IsDeleted=0 and belongs to one of
                // those activities.
                sb.Append($" AND EXISTS (\r\n                                SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity \r\n                                INNER JOIN {nameof(MembershipEntity)} membership ON membership.Id = membershipActivity.MembershipId\r\n                                WHERE membership.{nameof(MembershipEntity.ClientId)} = {clientTableAlias}.Id \r\n                                AND membership.IsDeleted=0 \r\n                                AND membershipActivity.IsDeleted=0 \r\n                                AND {membershipActivityFilter}\r\n                               )");
            }

            // If no status flag is set, no status clause is added.
            if ((filter.IncludeMembershipCompleted || filter.IncludeMembershipOngoing || filter.IncludeMembershipSuspended || filter.IncludeMembershipNone))
            {
                // If all four flags are set, every client qualifies, so the clause is left out.
                // Otherwise the chosen statuses are ORed.
                if (!filter.IncludeMembershipCompleted || !filter.IncludeMembershipOngoing || !filter.IncludeMembershipSuspended || !filter.IncludeMembershipNone)
                {
                    List<string> membershipFilters = new List<string>();
                    if (filter.IncludeMembershipCompleted)
                    {
                        // Limits which memberships the completed test counts to those that have a
                        // matching activity with IsDeleted=0; " 1 = 1 " counts every membership.
                        string innerMembershipActivityFilter = filterActivitiesOnMembershipActivities ?
                            $" EXISTS (\r\n                                    SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity \r\n                                    WHERE membershipActivity.MembershipId = membership.{nameof(MembershipEntity.Id)}\r\n                                    AND membershipActivity.IsDeleted=0 \r\n                                    AND {membershipActivityFilter} \r\n                                    )" : " 1 = 1 ";
                        // Completed means the client has at least one counted membership and every
                        // counted membership is finished: either its EndDate is before today or it
                        // has no matching activity with units left (null or above zero). Example:
                        // with two memberships, one that ended yesterday and one still running
                        // with 3 units, the left count is 1 and the total is 2, so the client does
                        // not match.
                        membershipFilters.Add(@$"(     (
                                    SELECT count(*) FROM {nameof(MembershipEntity)} membership
                                    WHERE membership.{nameof(MembershipEntity.ClientId)} = {clientTableAlias}.Id 
                                    AND membership.IsDeleted=0 
                                    AND {innerMembershipActivityFilter}
                                    AND 
                                    (
                                        (
                                            membership.{nameof(MembershipEntity.EndDate)} is not null 
                                            AND membership.{nameof(MembershipEntity.EndDate)} < {DateTime.Today.Ticks} 
                                        )
                                        OR NOT EXISTS 
                                        (
                                            SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity 
                                            WHERE membershipActivity.MembershipId = membership.Id
                                            AND membershipActivity.IsDeleted=0
                                            AND (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0)
                                            AND {membershipActivityFilter}
                                        )
                                    )
                                ) = (   
                                        SELECT count(*) FROM {nameof(MembershipEntity)} membership
                                        WHERE membership.{nameof(MembershipEntity.ClientId)} = {clientTableAlias}.Id 
                                        AND membership.IsDeleted=0 
                                        AND {innerMembershipActivityFilter}
                                    )
                                AND (SELECT count(*) FROM {nameof(MembershipEntity)} membership
                                    WHERE membership.{nameof(MembershipEntity.ClientId)} = {clientTableAlias}.Id 
                                    AND membership.IsDeleted=0 
                                    AND {innerMembershipActivityFilter}) >= 1 
                            )
                            ");
                    }
                    if (filter.IncludeMembershipSuspended)
                    {
                        // Suspended means at least one activity with IsDeleted=0 on a membership
                        // that has IsDeleted=0 and IsEnabled=0, whatever its dates or units.
                        membershipFilters.Add($@" EXISTS (
                                    SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity 
                                    inner join {nameof(MembershipEntity)} membership ON membership.Id = membershipActivity.MembershipId
                                    WHERE membership.ClientId = {clientTableAlias}.Id 
                                    AND membership.IsDeleted=0
                                    AND membershipActivity.IsDeleted=0
                                    AND membership.IsEnabled=0
                                    AND {membershipActivityFilter}
                            )");
                    }
                    if (filter.IncludeMembershipOngoing)
                    {
                        // Ongoing needs an enabled membership with IsDeleted=0 that has an
                        // activity with units left, where a null count means no unit limit, and
                        // whose EndDate is null or falls on or after today.
                        membershipFilters.Add($@" EXISTS (
                                    SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity 
                                    INNER JOIN {nameof(MembershipEntity)} membership ON membership.Id = membershipActivity.MembershipId
                                    WHERE membership.ClientId = {clientTableAlias}.Id 
                                    AND membership.IsDeleted=0 
                                    AND membership.IsEnabled=1
                                    AND membershipActivity.IsDeleted=0
                                    AND (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0)
                                    AND (membership.{nameof(MembershipEntity.EndDate)} is null OR 
                                         membership.{nameof(MembershipEntity.EndDate)} >= {DateTime.Today.Ticks})
                                    AND {membershipActivityFilter}
                                )");
                    }

                    if (filter.IncludeMembershipNone)
                    {
                        // None means no activity with IsDeleted=0 on any membership with
                        // IsDeleted=0 passes the activity restriction, so a client whose only
                        // memberships have IsDeleted=1 counts as none.
                        membershipFilters.Add($@" NOT EXISTS (
                                    SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity 
                                    INNER JOIN {nameof(MembershipEntity)} membership ON membership.Id = membershipActivity.MembershipId
                                    WHERE membership.ClientId = {clientTableAlias}.Id 
                                    AND membership.IsDeleted=0
                                    AND membershipActivity.IsDeleted=0
                                    AND {membershipActivityFilter}
                            )");
                    }

                    // The parentheses keep the ORed statuses grouped as a single AND term.
                    sb.Append($" AND ({string.Join(" OR ", membershipFilters)})");
                }
            }
            // A single activity row must meet both limits at once. When only one limit is set, the
            // other becomes 1 = 1.
            if (filter.MembershipMaxRemainingDayCount.HasValue || filter.MembershipMaxRemainingUnitCount.HasValue)
            {
                // Activities with no unit limit (a null count) never pass this limit.
                string maxRemainingUnit = filter.MembershipMaxRemainingUnitCount.HasValue ? 
                    $" (membershipActivity.RemainingUnitCount is not null\r\n                             AND membershipActivity.RemainingUnitCount <= {filter.MembershipMaxRemainingUnitCount.Value})" : " 1 = 1";
                // With a limit of 7, EndDate must be before the start of today plus 8 days, which
                // includes memberships that end on day 7.
                string maxRemainingDay = filter.MembershipMaxRemainingDayCount.HasValue ? 
                    $" (membership.EndDate is not null\r\n                             AND membership.EndDate < {DateTime.Today.AddDays(filter.MembershipMaxRemainingDayCount.Value + 1).Ticks})" : " 1 = 1";
                sb.Append($" AND EXISTS (\r\n                                 SELECT 1 FROM {nameof(MembershipActivityEntity)} membershipActivity \r\n                                 INNER JOIN {nameof(MembershipEntity)} membership ON membership.Id = membershipActivity.MembershipId\r\n                                 WHERE membership.{nameof(MembershipEntity.ClientId)} = {clientTableAlias}.Id \r\n                                 AND membership.IsDeleted=0\r\n                                 AND membershipActivity.IsDeleted=0\r\n                                 AND {maxRemainingUnit}\r\n                                 AND {maxRemainingDay}\r\n                                 AND {membershipActivityFilter}\r\n                        )");
            }
            if (filter.Email != null)
            {
                // The ? placeholder matches the single entry in parameters, and the comparison is
                // an exact match.
                sb.Append($" AND {clientTableAlias}.Email = ? ");
                parameters.Add(filter.Email);
            }

            // An empty ClientIds list adds no restriction; it does not return zero rows.
            if (filter.ClientIds != null && filter.ClientIds.Any())
            {
                sb.Append($" AND {clientTableAlias}.Id in ('{string.Join("','", filter.ClientIds.Select(id => id.ToString("D")))}') ");
            }
            // If both account flags are equal, no clause is added. Activated means the client has
            // a UserId and that user has EmailConfirmed=1, and NOT selects every other client.
            if (filter.IncludeAccountActivated != filter.IncludeAccountNotActivated)
            {
                sb.Append($" AND {(filter.IncludeAccountNotActivated ? "NOT" : string.Empty)} ({clientTableAlias}.{nameof(ClientEntity.UserId)} is not null AND users.{nameof(UserEntity.EmailConfirmed)}=1 ) ");
            }   
            if (filter.OrganisationId.HasValue)
            {
                sb.Append($" AND {clientTableAlias}.OrganisationId = '{filter.OrganisationId.Value.ToString("D")}'");
            }
        }

        // The ORDER BY is added even when no filter is given. It always sorts ascending, except
        // where the sort text includes DESC itself.
        sb.Append($" ORDER BY {SqlSortColumns(sort)} COLLATE NOCASE ASC ");
        // The LIMIT is applied after sorting, so it keeps the first rows in the chosen order.
        if(maxResultCount > 0)
        {
            sb.Append($" LIMIT {maxResultCount} ");
        }
        
        return await Connection.QueryAsync<ClientEntity>(sb.ToString(), parameters.ToArray());
    }

    /// <summary>
    /// An enum value without a case throws NotImplementedException before any query is sent.
    /// </summary>
    private static string SqlSortColumns(ClientSortEnum sort)
    {
        switch (sort)
        {
            case ClientSortEnum.LastNameFirstName:
                return $"LastName, FirstName";

            case ClientSortEnum.CreationDate:
                return $"CreationDate";

            case ClientSortEnum.CreationDate_Descending:
                // Rows with the same CreationDate are then ordered by name.
                return $"CreationDate DESC, LastName, FirstName"; // the query appends COLLATE NOCASE ASC to the last column

            default:
                throw new NotImplementedException("Unexpected sortMode");
        }
    }
}
