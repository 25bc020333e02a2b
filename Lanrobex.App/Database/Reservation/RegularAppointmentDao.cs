/*
 * Queries regular appointments from the local SQLite store with an optional filter, sort and row
 * limit. GetAllAsync appends one SQL condition per supplied filter value. Name is bound as a
 * parameter, dates are inlined as tick counts, ids as hyphenated GUID text, and flags go through
 * ToSqlValue. When a SQLiteConnection is passed, the query runs synchronously on it and so sees
 * that connection's uncommitted work; otherwise it goes through the shared async Connection.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Sorts.Reservation;
using SQLite;

namespace Lanrobex.App.Database.Reservation;

public class RegularAppointmentDao : BaseEntityDao<RegularAppointmentEntity>
{
    /// <summary>
    /// Only CreationDateDesc adds an ORDER BY, which comes before LIMIT, so sorting with
    /// maxResultCount 10 returns the ten newest rows; 0 or less adds no limit.
    /// </summary>
    public async Task<List<RegularAppointmentEntity>> GetAllAsync(RegularAppointmentFilter filter, SQLiteConnection transaction = null, RegularAppointmentSortEnum sort = RegularAppointmentSortEnum.None, int maxResultCount = 0)
    {
        var parameters = new List<object>();

        // WHERE 1=1 lets each appended condition start with AND; a null filter leaves only the
        // sort and limit applied.
        var sqlQuery = $"SELECT * from {nameof(RegularAppointmentEntity)} WHERE 1=1 ";
        if (filter != null)
        {
            sqlQuery += GetBaseFilter(filter);
            if (!string.IsNullOrEmpty(filter.Name))
            {
                // Case-insensitive exact match; Name is the only bound value, so the parameter
                // array holds zero or one item.
                sqlQuery += " AND Name = ? COLLATE NOCASE ";
                parameters.Add(filter.Name);
            }

            if (filter.StartDate != null)
                sqlQuery += $@" AND StartDate = {filter.StartDate.Value.Ticks} ";
            // Min is inclusive and max exclusive: min at Monday 00:00 and max at Tuesday 00:00
            // select exactly the Monday starts.
            if (filter.StartDateMinValue != null)
                sqlQuery += $@" AND StartDate >= {filter.StartDateMinValue.Value.Ticks} ";
            if (filter.StartDateMaxValue != null)
                sqlQuery += $@" AND StartDate < {filter.StartDateMaxValue.Value.Ticks} ";
            if (filter.LocationId != null)
                sqlQuery += $@" AND LocationId = '{filter.LocationId.Value:D}'";
            if (filter.OrganisationImageId != null)
                sqlQuery += $@" AND OrganisationImageId = '{filter.OrganisationImageId.Value:D}' ";
            if (filter.IsIndividual != null)
                sqlQuery += $@" AND IsIndividual = {filter.IsIndividual.Value.ToSqlValue()} ";

            // Restricts to rows whose RecurringAppointmentId equals the given id in hyphenated
            // GUID text.
            if (filter.RecurringAppointmentId != null)
                sqlQuery += $@" AND RecurringAppointmentId = '{filter.RecurringAppointmentId.Value:D}' ";

            // True keeps appointments reservable by at least one of prospects, inactive clients or
            // active clients; false adds NOT, keeping those where none of the three flags is 1.
            if (filter.IsReservable != null)
                sqlQuery += $@" AND {(filter.IsReservable.Value ? string.Empty : "NOT")} (
                            IsReservableByProspects = 1 OR 
                            IsReservableByInactiveClients = 1 OR
                            IsReservableByActiveClients = 1
                          ) ";
            if (filter.IsReservableByProspects != null)
                sqlQuery += $@" AND IsReservableByProspects = {filter.IsReservableByProspects.Value.ToSqlValue()} ";
            if (filter.IsReservableByInactiveClients != null)
                sqlQuery += $@" AND IsReservableByInactiveClients = {filter.IsReservableByInactiveClients.Value.ToSqlValue()} ";
            if (filter.IsReservableByActiveClients != null)
                sqlQuery += $@" AND IsReservableByActiveClients = {filter.IsReservableByActiveClients.Value.ToSqlValue()} ";

            if (filter.OpenedAtDate != null)
            {
                throw new NotImplementedException("Filter condition 'OpenedAtDate' is not implemented yet.");
            }

            if (filter.LevelIds != null && filter.LevelIds.Any())
            {
                throw new NotImplementedException("Filter condition 'LevelIds' is not implemented yet.");
            }

            if (filter.ActivityIds != null && filter.ActivityIds.Any())
            {
                throw new NotImplementedException("Filter condition 'ActivityIds' is not implemented yet.");
            }

            // Applied independently of the reservability conditions; when left null, canceled and
            // uncanceled appointments are both returned.
            if (filter.IsCanceled != null)
                sqlQuery += $@" AND IsCanceled = {filter.IsCanceled.Value.ToSqlValue()} ";
        }

        //Ordering
        if (sort == RegularAppointmentSortEnum.CreationDateDesc)
            sqlQuery += " ORDER BY CreationDate DESC ";

        //Limit result count
        if (maxResultCount > 0)
            sqlQuery += $" LIMIT {maxResultCount} ";

        if (transaction != null)
            return transaction.Query<RegularAppointmentEntity>(sqlQuery, parameters.ToArray());
        return await Connection.QueryAsync<RegularAppointmentEntity>(sqlQuery, parameters.ToArray());
    }
}
