/*
 * Builds reservation queries that join each reservation to its regular appointment, so the shared
 * GetFilter can constrain columns of both tables through fixed aliases. One query returns the
 * reservations themselves, with the latest appointment start first and an optional row cap. The
 * other counts matching reservations per regular appointment. Both accept an optional
 * SQLiteConnection: when one is given, the query runs synchronously on it; otherwise it runs
 * asynchronously on the inherited Connection.
 */
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Filters.Reservation;
using SQLite;

namespace Lanrobex.App.Database.Reservation
{
    public class ReservationDao : Database.Base.BaseEntityDao<ReservationEntity>
    {
        public ReservationDao(): base()
        {

        }

        public async Task<List<ReservationEntity>> GetAllAsync(ReservationFilter filter, SQLiteConnection? transaction = null, int maxResultCount = 0)
        {
            try
            {
                var alias = "reservation";
                var aliasRegularAppointment = "regularAppointment";

                // Only reservation columns are selected, so rows map onto ReservationEntity; the
                // INNER JOIN drops any reservation whose RegularAppointmentId has no matching
                // appointment row.
                var query = $"SELECT {alias}.* from {nameof(ReservationEntity)} {alias} " +
                        $"INNER JOIN {nameof(RegularAppointmentEntity)} {aliasRegularAppointment} ON regularAppointment.Id = {alias}.RegularAppointmentId " +
                        $"WHERE 1=1 ";

                query += GetFilter(filter, alias, aliasRegularAppointment);

                // Sorting uses the appointment's StartDate rather than a reservation column, so
                // the join is needed even when no appointment condition is set.
                query += $" ORDER BY {aliasRegularAppointment}.StartDate DESC ";

                // A count of zero or below leaves the result unlimited.
                if (maxResultCount > 0)
                {
                    query += $" LIMIT {maxResultCount} ";
                }

                // When a connection is passed in, the synchronous Query runs on it and sees work
                // already done on that connection; the method then returns an already completed
                // task.
                return transaction == null
                    ? await Connection.QueryAsync<ReservationEntity>(query)
                    : transaction.Query<ReservationEntity>(query);
            }
            catch
            {
                throw;
            }
        }

        public async Task<List<CountById>> GetCountByRegularAppointmentIdsAsync(ReservationFilter filter, SQLiteConnection? transaction = null)
        {
            try
            {
                var alias = "reservation";
                var aliasRegularAppointment = "regularAppointment";
                var regularAppointmentIdColumn = "RegularAppointmentId";

                // The aliases Id and Count come from CountById's property names, so each result
                // row maps onto that type.
                var query = $"SELECT {alias}.{regularAppointmentIdColumn} as '{nameof(CountById.Id)}', count(*) as '{nameof(CountById.Count)}' from {nameof(ReservationEntity)} {alias} " +
                        $"INNER JOIN {nameof(RegularAppointmentEntity)} {aliasRegularAppointment} ON regularAppointment.Id = {alias}.RegularAppointmentId " +
                        $"WHERE 1=1 ";

                query += GetFilter(filter, alias, aliasRegularAppointment);

                // Gives one row per appointment id that has at least one matching reservation;
                // appointments with none are left out rather than returned with a count of zero.
                query += $" GROUP BY {alias}.{regularAppointmentIdColumn} ";

                return transaction == null
                    ? await Connection.QueryAsync<CountById>(query)
                    : transaction.Query<CountById>(query);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Produces the AND conditions shared by both queries. For a null filter it returns an
        /// empty string, which leaves only WHERE 1=1 and so matches every joined row.
        /// </summary>
        private string GetFilter(ReservationFilter filter, string tableAlias, string tableAliasRegularAppointment)
        {
            var filterClause = string.Empty;

            if (filter != null)
            {
                // Base conditions are qualified with the reservation alias, so they apply to the
                // reservation table rather than to the joined appointment table.
                filterClause += GetBaseFilter(filter, tableAlias);

                if (filter.ClientId != null)
                {
                    filterClause += $" AND {tableAlias}.ClientId = '{filter.ClientId.Value.ToString("D")}'";
                }

                if (filter.DogId != null)
                {
                    filterClause += $" AND {tableAlias}.DogId = '{filter.DogId.Value.ToString("D")}'";
                }

                if (filter.IsCanceled != null)
                {
                    filterClause += $" AND {tableAlias}.IsCanceled = {filter.IsCanceled.Value.ToSqlValue()}";
                }

                // An empty list adds no condition and so does not restrict the results; it is not
                // treated as matching nothing.
                if (filter.RegularAppointmentIds != null && filter.RegularAppointmentIds.Count > 0)
                {
                    // Ids are joined with ',' inside outer quotes, so ids a and b yield "in
                    // ('a','b')".
                    filterClause += $" AND {tableAlias}.RegularAppointmentId in ('{String.Join("','", filter.RegularAppointmentIds.Select(id => id.ToString("D")))}') ";
                }

                if (filter.MembershipActivityIds != null && filter.MembershipActivityIds.Count > 0)
                {
                    filterClause += $" AND {tableAlias}.MembershipActivityId in ('{String.Join("','", filter.MembershipActivityIds.Select(id => id.ToString("D")))}') ";
                }

                if (filter.IsActiveClientReservation != null)
                {
                    filterClause += $" AND {tableAlias}.IsActiveClientReservation = {filter.IsActiveClientReservation.Value.ToSqlValue()}";
                }

                if (filter.IsInactiveClientReservation != null)
                {
                    filterClause += $" AND {tableAlias}.IsInactiveClientReservation = {filter.IsInactiveClientReservation.Value.ToSqlValue()}";
                }

                if (filter.IsProspectReservation != null)
                {
                    filterClause += $" AND {tableAlias}.IsProspectReservation = {filter.IsProspectReservation.Value.ToSqlValue()}";
                }

                if (filter.IsOutOfQuotaReservationCountPerPerson != null)
                {
                    // This is the only condition placed on the appointment table, through its
                    // alias.
                    filterClause += $" AND {tableAliasRegularAppointment}.IsOutOfQuotaReservationCountPerPerson = {filter.IsOutOfQuotaReservationCountPerPerson.Value.ToSqlValue()}";
                }
            }

            return filterClause;        
        }
    }
}
