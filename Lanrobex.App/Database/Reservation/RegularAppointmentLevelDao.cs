/*
 * Returns level assignments of regular appointments, adding base-filter, regular appointment id,
 * id-list and level id conditions only for values the filter supplies. A null filter yields all
 * rows.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Filters.Reservation;

namespace Lanrobex.App.Database.Reservation;

public class RegularAppointmentLevelDao : BaseEntityDao<RegularAppointmentLevelEntity>
{
    public async Task<List<RegularAppointmentLevelEntity>> GetAllAsync(RegularAppointmentLevelFilter filter)
    {
        var sqlQuery = $"SELECT * from {nameof(RegularAppointmentLevelEntity)} WHERE 1=1 ";
        if (filter != null)
        {
            sqlQuery += GetBaseFilter(filter);
            if (filter.RegularAppointmentId.HasValue)
                sqlQuery += $@" AND RegularAppointmentId = '{filter.RegularAppointmentId.Value:D}'";
            // Each id is written in D format inside quotes, giving ('id1','id2'), so matching is
            // an exact text comparison against the stored column.
            if (filter.RegularAppointmentIds != null && filter.RegularAppointmentIds.Count > 0)
                sqlQuery += $@" AND RegularAppointmentId in ('{string.Join("','", filter.RegularAppointmentIds.Select(o => o.ToString("D")))}')";
            if (filter.LevelId.HasValue)
                sqlQuery += $@" AND LevelId = '{filter.LevelId.Value:D}'";
        }

        return await Connection.QueryAsync<RegularAppointmentLevelEntity>(sqlQuery);
    }
}
