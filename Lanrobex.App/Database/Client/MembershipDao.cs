/*
 * Builds SQLite query text for membership, membership-activity, client and reservation tables, and
 * runs it either asynchronously on the inherited Connection or synchronously on a caller-supplied
 * connection passed as transaction. Membership status is computed, not stored: a disabled
 * membership is suspended; an enabled one is ongoing when its end date is null or not yet past and
 * it has an undeleted activity with units left (null units means unlimited); anything else is
 * completed; a client with no undeleted membership has no membership. The three SQL_CLIENT_*
 * fragment builders are shared by the client status mapping and the client counting query, so the
 * order in which they are combined decides which status wins. Dates are compared as DateTime.Ticks
 * numbers, and GUIDs are written as quoted "D" format strings.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters;
using Lanrobex.Domain.Filters.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Lanrobex.App.Database.Client
{
    #region EntityDao
    /// <summary>
    /// Relies on the base class for the Connection used when no transaction is passed, and for the
    /// GetBaseFilter clause builder.
    /// </summary>
    public class MembershipDao : BaseEntityDao<MembershipEntity>
    {
        #region Constructors
        public MembershipDao() : base()
        {
        }
        #endregion
        #region Methods
        #region CRUD
        /// <summary>
        /// Returns memberships matching the filter, sorted by Name case-insensitively. A
        /// maxResultCount of 0 or less adds no LIMIT. With a null filter only the WHERE 1=1 base
        /// remains, so every row of the table is returned.
        /// </summary>
        public async Task<List<MembershipEntity>> GetAllAsync(MembershipFilter filter, global::SQLite.SQLiteConnection transaction = null, int maxResultCount = 0)
        {
            var tableAlias = "membership";
            // WHERE 1=1 lets every later condition start with AND, whichever filters happen to be
            // set.
            StringBuilder sbSql = new StringBuilder($"SELECT * from {nameof(MembershipEntity)} {tableAlias} WHERE 1=1 ");

            if (filter != null)
            {
                // GetBaseFilter is given the same alias, so its columns are qualified like the
                // rest of the query.
                sbSql.Append(GetBaseFilter(filter, tableAlias));

                // MembershipStatuses
                if (filter.MembershipStatuses != null && filter.MembershipStatuses.MembershipStatuses.Count > 0)
                {
                    // Each requested status becomes one clause, and the clauses are ORed. For
                    // example, [Suspended, Ongoing] yields "AND ( IsEnabled=0 OR (IsEnabled=1 AND
                    // EXISTS (...)))", so a membership matching any listed status is kept.
                    var statusFilterClauses = new List<string>();

                    foreach (var status in filter.MembershipStatuses.MembershipStatuses)
                    {
                        switch (status)
                        {
                            case MembershipStatusEnum.Suspended:
                                {
                                    statusFilterClauses.Add($" {tableAlias}.IsEnabled=0 ");
                                    break;
                                }
                            case MembershipStatusEnum.Ongoing:
                            case MembershipStatusEnum.Completed:
                                {
                                    // Ongoing and Completed share one subquery and differ only in
                                    // EXISTS versus NOT EXISTS. Completed is therefore exactly the
                                    // enabled memberships that fail the Ongoing test.
                                    var existOrNotExistPart = status.Equals(MembershipStatusEnum.Ongoing) ? " EXISTS" : "NOT EXISTS";

                                    // The end-date check sits inside the subquery, so a past end
                                    // date makes EXISTS false. The cut-off is the filter's AtDate
                                    // in ticks, not today as in the status methods below.
                                    statusFilterClauses.Add($@"
            ({tableAlias}.IsEnabled=1 AND {existOrNotExistPart} (
            Select 1 from {nameof(MembershipActivityEntity)} membershipActivity
			where {tableAlias}.Id = membershipActivity.MembershipId
            AND membershipActivity.IsDeleted = 0 
			and ({tableAlias}.EndDate is null OR {tableAlias}.EndDate >= {filter.MembershipStatuses.AtDate.Ticks}) 
			and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0)))");
                                    break;
                                }
                            case MembershipStatusEnum.NoMembership:
                                {
                                    // No membership row can have the NoMembership status, so this
                                    // clause is always false. Requested alone, it returns no rows.
                                    statusFilterClauses.Add(" 0=1 ");
                                    break;
                                }
                            default:
                                {
                                    // Any other enum value stops the query from being built.
                                    throw new NotImplementedException($"Unexpected MembershipStatusEnum '{status}'");
                                }
                        }
                    }
                    sbSql.Append($" AND ({string.Join(" OR ", statusFilterClauses)}) ");
                }
                if (filter.ClientId.HasValue)
                {
                    // ClientId is embedded as a quoted "D" format GUID, the same text form used
                    // for the id lists in the status methods.
                    sbSql.Append($" AND {tableAlias}.ClientId = '{filter.ClientId.Value.ToString("D")}'");
                }
                if (filter.MinEndDate.HasValue)
                {
                    // MinEndDate is compared in ticks. A membership whose EndDate is null fails
                    // this SQL comparison and is excluded.
                    sbSql.Append($" AND {tableAlias}.EndDate >= {filter.MinEndDate.Value.Ticks} ");
                }
            }

            sbSql.Append($" ORDER BY {tableAlias}.{nameof(MembershipEntity.Name)} COLLATE NOCASE ASC ");
            if (maxResultCount > 0)
            {
                sbSql.Append($" LIMIT {maxResultCount} ");
            }
            List<MembershipEntity> result;
            // With no transaction the query runs asynchronously on the shared Connection.
            // Otherwise it runs synchronously on the given connection and so takes part in
            // whatever transaction that connection has open.
            if (transaction == null)
            {
                result = await Connection.QueryAsync<MembershipEntity>(sbSql.ToString());
            }
            else
            {
                result = transaction.Query<MembershipEntity>(sbSql.ToString());
            }
            return result;
        }
        #endregion

        #region Status counting
        /// <summary>
        /// The fragment is true when the outer client row has no undeleted membership.
        /// clientTableAlias must match the alias the calling query gives its client table.
        /// </summary>
        public string SQL_CLIENT_NO_MEMBERSHIP(string clientTableAlias)
        {
            return $" NOT EXISTS (Select 1 from {nameof(MembershipEntity)} membership where membership.IsDeleted = 0 and membership.ClientId = {clientTableAlias}.Id) ";
        }
        /// <summary>
        /// True when the client has at least one undeleted, disabled membership, even if it also
        /// has enabled ones.
        /// </summary>
        public string SQL_CLIENT_SUSPENDED(string clientTableAlias)
        {
            return $" EXISTS(Select 1 from {nameof(MembershipEntity)} membership where membership.IsDeleted = 0 and membership.IsEnabled=0 and membership.ClientId = {clientTableAlias}.Id) ";
        }
        /// <summary>
        /// True when the client has an undeleted membership whose EndDate is null or at least
        /// today's ticks, and which has an undeleted activity with null or positive remaining
        /// units. IsEnabled is not checked here, so callers put or combine SQL_CLIENT_SUSPENDED
        /// ahead of it.
        /// </summary>
        public string SQL_CLIENT_ONGOING(string clientTableAlias)
        {
            return $@" EXISTS(Select 1 from {nameof(MembershipActivityEntity)} membershipActivity
			inner join {nameof(MembershipEntity)} membership on membership.Id = membershipActivity.MembershipId
			where membershipActivity.IsDeleted = 0
			AND membership.IsDeleted = 0 
			and (membership.EndDate is null OR membership.EndDate >= {DateTime.Today.Ticks}) 
			and membership.ClientId = {clientTableAlias}.Id
			and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0))";
        }

        /// <summary>
        /// Return MembershipStatusModel for each client we got in the list.
        /// If a client id is not in the list, it does not appear in the result.
        /// </summary>
        public async Task<List<Services.Membership.MembershipStatusClient>> CalculateAllMembershipStatusByClientsAsync(IEnumerable<Guid> clientIds, global::SQLite.SQLiteConnection transaction = null)
        {
            // Null or empty input returns an empty list without querying, which also avoids
            // building an empty IN () list.
            if (clientIds == null || !clientIds.Any())
            {
                return new List<Services.Membership.MembershipStatusClient>();
            }

            var tableAlias = "client";
            // CASE branches are tried in order: NoMembership, then Suspended, then Ongoing, else
            // Completed. A client with one suspended and one ongoing membership is reported as
            // Suspended. Ids with no ClientEntity row produce no result row, and each status comes
            // back as the enum's DB code text.
            string sql = $@"
select {tableAlias}.Id As {nameof(Services.Membership.MembershipStatusClient.ClientId)},
CASE WHEN 
	{SQL_CLIENT_NO_MEMBERSHIP(tableAlias)}
	THEN '{MembershipStatusEnum.NoMembership.GetDbCode()}' 
	
	WHEN
	{SQL_CLIENT_SUSPENDED(tableAlias)}
	THEN '{MembershipStatusEnum.Suspended.GetDbCode()}'
	
	WHEN
	{SQL_CLIENT_ONGOING(tableAlias)}
	THEN '{MembershipStatusEnum.Ongoing.GetDbCode()}'
	ELSE '{MembershipStatusEnum.Completed.GetDbCode()}' 
END AS '{nameof(Services.Membership.MembershipStatusClient.MembershipStatusDbCode)}'
from {nameof(ClientEntity)} {tableAlias} 
where {tableAlias}.Id in ('{string.Join("','", clientIds.Select(id => id.ToString("D")))}')";
            if (transaction == null)
            {
                return await Connection.QueryAsync<Services.Membership.MembershipStatusClient>(sql);
            }
            else
            {
                return transaction.Query<Services.Membership.MembershipStatusClient>(sql);
            }
        }
        /// <summary>
        /// Counts the clients having the given membership status.
        /// </summary>
        public async Task<int> CalculateClientCountByMembershipStatusAsync(MembershipStatusEnum membershipStatus, bool? isClientEnabled, global::SQLite.SQLiteConnection transaction = null)
        {
            var tableAlias = "client";
            // Only undeleted clients are counted. A null isClientEnabled leaves the client's
            // IsEnabled unfiltered.
            StringBuilder sql = new StringBuilder($@"
                select COUNT(*) as {nameof(DatabaseEntities.CountById.Count)}
                from {nameof(ClientEntity)} {tableAlias} 
                where {tableAlias}.IsDeleted=0 ");
            if (isClientEnabled.HasValue)
            {
                sql.Append($" AND {tableAlias}.IsEnabled = {isClientEnabled.Value.ToSqlValue()} ");
            }
            // Each case appends conditions that reproduce one branch of the CASE precedence. A
            // client is then counted under the same single status that
            // CalculateAllMembershipStatusByClientsAsync reports for it.
            switch (membershipStatus)
            {
                case MembershipStatusEnum.NoMembership:
                    {
                        sql.Append($" AND {SQL_CLIENT_NO_MEMBERSHIP(tableAlias)} ");
                        break;
                    }
                case MembershipStatusEnum.Suspended:
                    {
                        sql.Append($" AND {SQL_CLIENT_SUSPENDED(tableAlias)} ");
                        break;
                    }
                case MembershipStatusEnum.Ongoing:
                    {
                        sql.Append($" AND {SQL_CLIENT_ONGOING(tableAlias)}");
                        // Excluding suspended clients mirrors the CASE order, where Suspended is
                        // tested before Ongoing.
                        sql.Append($" AND NOT ({SQL_CLIENT_SUSPENDED(tableAlias)}) ");
                        break;
                    }
                case MembershipStatusEnum.Completed:
                    {
                        // Completed is the remainder: clients for which none of the other three
                        // fragments holds, matching the CASE's ELSE branch.
                        sql.Append($" AND NOT ({SQL_CLIENT_NO_MEMBERSHIP(tableAlias)} OR \r\n                                            {SQL_CLIENT_SUSPENDED(tableAlias)} OR \r\n                                            {SQL_CLIENT_ONGOING(tableAlias)} ) ");
                        break;
                    }
                default:
                    throw new NotImplementedException();
            }
            if (transaction == null)
            {
                // ExecuteScalar returns the single COUNT(*) value of the query.
                return await Connection.ExecuteScalarAsync<int>(sql.ToString());
            }
            else
            {
                return transaction.ExecuteScalar<int>(sql.ToString());
            }
        }

        /// <summary>
        /// Counts the clients grouped by activity
        /// </summary>
        public async Task<List<Lanrobex.App.DatabaseEntities.CountById>> CalculateClientCountGroupedByActivityIdByMembershipStatusAsync(MembershipStatusEnum membershipStatus, global::SQLite.SQLiteConnection transaction = null)
        {
            try
            {
                var membershipActivityAlias = "membershipActivity";
                var membershipAlias = "membership";
                // The inner SELECT DISTINCT keeps one row per (ActivityId, ClientId) pair, so a
                // client with two memberships on the same activity is counted once for that
                // activity. The outer GROUP BY then counts clients per ActivityId.
                StringBuilder sql = new StringBuilder($@"
                    select ActivityId as '{nameof(DatabaseEntities.CountById.Id)}', count(*) as '{nameof(DatabaseEntities.CountById.Count)}' FROM
                    (
                        Select distinct
                            {membershipActivityAlias}.ActivityId, 
                            {membershipAlias}.ClientId
                        from {nameof(MembershipActivityEntity)} {membershipActivityAlias}
                        inner join {nameof(MembershipEntity)} {membershipAlias} ON {membershipActivityAlias}.MembershipId = {membershipAlias}.Id
                        where 1 = 1 ");
                switch (membershipStatus)
                {
                    // This counts the client under every activity of each disabled membership,
                    // even when the client also holds enabled memberships. It works per
                    // membership, not by the client-level precedence used above.
                    case MembershipStatusEnum.Suspended:
                        sql.Append(" AND membershipActivity.IsDeleted=0 and membership.IsDeleted=0 and membership.IsEnabled=0 ");
                        break;
                    // Unit availability is tested on the same activity row that is grouped. An
                    // activity with no units left is not counted, even if the same membership has
                    // other activities with units remaining.
                    case MembershipStatusEnum.Ongoing:
                        sql.Append($@"  AND membershipActivity.IsDeleted=0 
                            AND membership.IsDeleted=0 AND membership.IsEnabled=1 
                            and (membership.EndDate is null OR membership.EndDate >= {DateTime.Today.Ticks}) 
                            and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0) ");
                        break;
                    case MembershipStatusEnum.NoMembership:
                    case MembershipStatusEnum.Completed:
                        // These two statuses have no filter here. They raise ArgumentException,
                        // while unknown values raise NotImplementedException.
                        throw new ArgumentException($"MembershipStatusEnum '{membershipStatus}' is not supported");
                    default:
                        throw new NotImplementedException($"MembershipStatusEnum '{membershipStatus}' is not implemented.");
                }
                sql.Append(" ) GROUP BY ActivityId ");
                if (transaction == null)
                {
                    return await Connection.QueryAsync<Lanrobex.App.DatabaseEntities.CountById>(sql.ToString());
                }
                else
                {
                    return transaction.Query<Lanrobex.App.DatabaseEntities.CountById>(sql.ToString());
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Return MembershipStatus for each membership we got in the list.
        /// If a membership id is not in the list, it does not appear in the result.
        /// </summary>
        public async Task<List<Services.Membership.MembershipStatus>> CalculateMembershipStatusByMembershipAsync(IEnumerable<Guid> membershipIds, global::SQLite.SQLiteConnection transaction = null)
        {
            // Same guard as for clients: no ids means no query and an empty list.
            if (membershipIds == null || !membershipIds.Any())
            {
                return new List<Services.Membership.MembershipStatus>();
            }
            // Per-membership precedence: disabled gives Suspended. Otherwise Ongoing when EndDate
            // is null or at least today's ticks and an undeleted activity has units left. Anything
            // else is Completed. Rows are selected by id alone, so a listed membership is returned
            // whatever its IsDeleted value.
            string sql = $@"
select membership.Id As {nameof(Services.Membership.MembershipStatus.MembershipId)},
CASE 
	WHEN
    membership.IsEnabled=0
	THEN '{MembershipStatusEnum.Suspended.GetDbCode()}'
	
	WHEN
    ((membership.EndDate is null OR membership.EndDate >= {DateTime.Today.Ticks})  AND
	EXISTS(Select 1 from {nameof(MembershipActivityEntity)} membershipActivity
			where membership.Id = membershipActivity.MembershipId
            AND membershipActivity.IsDeleted = 0
			and (membershipActivity.RemainingUnitCount is null OR membershipActivity.RemainingUnitCount > 0)))
	THEN '{MembershipStatusEnum.Ongoing.GetDbCode()}'
	ELSE '{MembershipStatusEnum.Completed.GetDbCode()}' 
END AS '{nameof(Services.Membership.MembershipStatus.MembershipStatusDbCode)}'
from {nameof(MembershipEntity)} membership where membership.Id in ('{string.Join("','", membershipIds.Select(id => id.ToString("D")))}')";
            if (transaction == null)
            {
                return await Connection.QueryAsync<Services.Membership.MembershipStatus>(sql);
            }
            else
            {
                return transaction.Query<Services.Membership.MembershipStatus>(sql);
            }
        }

        /// <summary>
        /// Works out when each undeleted membership of the organisation's clients effectively
        /// ended. If no undeleted activity has units left, the end is the latest start of a regular
        /// appointment booked through an undeleted, uncanceled reservation on one of its
        /// activities, or the membership StartDate when there is none. Otherwise the end is the
        /// stored EndDate.
        /// </summary>
        public async Task<List<MembershipCalcValidityEntity>> CalculateAllMembershipValiditiesAsync(Guid organisationId
            , DateTime? minActualEndDate = null
            , DateTime? maxActualEndDate = null
            , bool? hasActualEndDate = null
            , int maxResultCount = 0)
        {
            // Example: units used up, last booked appointment at tick T1, EndDate T2, gives
            // MembershipActualEndDate = AllUnitsUsedEndDate = T1. With units left, the actual end
            // is T2 and AllUnitsUsedEndDate is null. The min bound is inclusive and the max bound
            // exclusive, and a null actual end fails both. hasActualEndDate selects is not null or
            // is null. SQLite sorts nulls first in ascending order, and a maxResultCount of 0 or
            // less means no LIMIT.
            string sql = $@"
			select 
			MembershipId as {nameof(MembershipCalcValidityEntity.MembershipId)}, 
			ClientId as {nameof(MembershipCalcValidityEntity.ClientId)},
			StartDate as {nameof(MembershipCalcValidityEntity.MembershipStartDate)},
			EndDate as {nameof(MembershipCalcValidityEntity.MembershipEndDate)},
			CASE 
				WHEN UnitsAreAllUsed = 1 THEN IFNULL(LastReservationDateUsingMembership, StartDate) 
				ELSE null
				END AS {nameof(MembershipCalcValidityEntity.AllUnitsUsedEndDate)},
			CASE 
				WHEN UnitsAreAllUsed = 1 THEN IFNULL(LastReservationDateUsingMembership, StartDate) 
				ELSE EndDate
				END AS {nameof(MembershipCalcValidityEntity.MembershipActualEndDate)}

			from 
			(
				select 
				membership.Id as MembershipId, 
				membership.ClientId, 
				membership.StartDate, 
				membership.EndDate, 
				not exists( 
					select 1 
					from MembershipActivityEntity membershipActivity 
					where membershipActivity.IsDeleted = 0
					and membershipActivity.MembershipId = membership.Id 
					and (membershipActivity.RemainingUnitCount is null --Null means unlimited.
					or membershipActivity.RemainingUnitCount > 0)
				) as UnitsAreAllUsed,

				-- Attention : Si la carte n'a pas été décrémentée par une réservation (par exemple a été fait manuellement) alors on 
				-- considère que l'adhésion s'est achevée au moment ou la dernière est passée à RemainingUnitCount = 0. Sauf que cette donnée n'existe pas coté Web.
				-- Du coup, on considère que l'adhésion s'est achevée lors de la dernière réservation du client avec cette adhésion. 
				-- Et s'il n'y en a pas, on considère que c'est la même que la date de création de l'adhésion (terminée aussitôt que créée).
				(
					select max(regularAppointment.StartDate)
					from ReservationEntity reservation -- Take all reservations created with this membership
					inner join RegularAppointmentEntity regularAppointment on regularAppointment.Id = reservation.RegularAppointmentId
					inner join MembershipActivityEntity membershipActivity on reservation.MembershipActivityId = membershipActivity.Id -- null if decrement users
					where membershipActivity.IsDeleted = 0
					and reservation.IsCanceled = 0
					and reservation.IsDeleted = 0
					and membershipActivity.MembershipId = membership.Id 
				) as LastReservationDateUsingMembership

				from MembershipEntity membership 
				inner join ClientEntity client on client.Id = membership.ClientId
				where membership.IsDeleted = 0
				and client.OrganisationId = '{organisationId:D}'
			)
			WHERE 1=1 
			{(minActualEndDate.HasValue ? ($" AND {nameof(MembershipCalcValidityEntity.MembershipActualEndDate)} >= {minActualEndDate.Value.Ticks}") : "")}
			{(maxActualEndDate.HasValue ? ($" AND {nameof(MembershipCalcValidityEntity.MembershipActualEndDate)} < {maxActualEndDate.Value.Ticks}") : "")}
            {(hasActualEndDate.HasValue ? (" AND MembershipActualEndDate " + (hasActualEndDate.Value == true ? " is not null" : " is null")) : "")}
            ORDER BY {nameof(MembershipCalcValidityEntity.MembershipActualEndDate)}
            {(maxResultCount <= 0 ? "" : $"LIMIT {maxResultCount}")}
            ";

            // This method has no transaction parameter and always runs on the shared Connection.
            return await Connection.QueryAsync<MembershipCalcValidityEntity>(sql);
        }
        #endregion
        #endregion
    }
    #endregion
}
