/*
 * Reads notes with a filter. Each note is joined to its reservation and to that reservation's
 * regular appointment, so results can be limited by the appointment's start date. The query is
 * built in a StringBuilder from the base enabled and deleted clauses, optional equality
 * conditions, newest-first ordering and an optional row limit. It then runs on the caller's
 * transaction or the shared connection.
 */
namespace Lanrobex.App.Database.Client
{
    using Lanrobex.App.Database.Base;
    using Lanrobex.App.DatabaseEntities.Client;
    using Lanrobex.App.Extensions;
    using Lanrobex.Domain.Filters.Client;
    using System.Text;

    public class NoteDao : BaseEntityDao<NoteEntity>
    {
        /// <summary>
        /// A maxResultCount of 0 or less means no limit.
        /// </summary>
        public async Task<List<NoteEntity>> GetAllAsync(NoteFilter filter, SQLite.SQLiteConnection transaction = null, int maxResultCount = 0)
        {
            string noteTableAlias = "note";

            // Only note columns are selected. The left joins keep notes that have no reservation
            // or appointment, and their joined columns are null.
            StringBuilder sqlStatement = new StringBuilder(
                $@"SELECT {noteTableAlias}.* from {nameof(NoteEntity)} {noteTableAlias} 
                   LEFT OUTER JOIN {nameof(DatabaseEntities.Reservation.ReservationEntity)} reservation on reservation.Id = {noteTableAlias}.ReservationId
                   LEFT OUTER JOIN {nameof(DatabaseEntities.Reservation.RegularAppointmentEntity)} regularAppointment on regularAppointment.Id = reservation.RegularAppointmentId
                   WHERE 1=1 ");

            if (filter is not null)
            {
                sqlStatement.Append(this.GetBaseFilter(filter, noteTableAlias));

                if (filter.ClientId.HasValue) { sqlStatement.Append($@" AND {noteTableAlias}.ClientId = '{filter.ClientId.Value.ToString("D")}'"); }
                if (filter.IsVisibleByClient.HasValue) { sqlStatement.Append($@" AND {noteTableAlias}.IsVisibleByClient = {filter.IsVisibleByClient.Value.ToSqlValue()} "); }
                if (filter.IsReminded.HasValue) { sqlStatement.Append($@" AND {noteTableAlias}.IsReminded = {filter.IsReminded.Value.ToSqlValue()} "); }
                if (filter.PackId.HasValue) { sqlStatement.Append($@" AND {noteTableAlias}.PackId = '{filter.PackId.Value.ToString("D")}' "); }
                if (filter.ReservationId.HasValue) { sqlStatement.Append($@" AND {noteTableAlias}.ReservationId = '{filter.ReservationId.Value.ToString("D")}' "); }
                // Notes without a regular appointment always pass. Others pass only if the
                // appointment started strictly before the given date, compared as ticks.
                if (filter.MaxRegularAppointmentDateIfAny.HasValue) { sqlStatement.Append($@" AND (regularAppointment.StartDate is null OR regularAppointment.StartDate < {filter.MaxRegularAppointmentDateIfAny.Value.Ticks} )"); }
            }

            // Sorting by note date comes before LIMIT, so the limit keeps the newest notes.
            sqlStatement.Append($@" ORDER BY {noteTableAlias}.{nameof(NoteEntity.Date)} DESC ");

            if (maxResultCount > 0)
            {
                // A maxResultCount of 20 appends LIMIT 20.
                sqlStatement.Append($@" LIMIT {maxResultCount} ");
            }

            return transaction is null
                ? await Connection.QueryAsync<NoteEntity>($"{sqlStatement}")
                : transaction.Query<NoteEntity>($"{sqlStatement}");
        }

    }

}
