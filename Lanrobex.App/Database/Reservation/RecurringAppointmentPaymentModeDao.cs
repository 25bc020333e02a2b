/*
 * Lists which payment modes are attached to recurring appointments. The query is composed from the
 * base filter and an optional recurring appointment id, id list and payment mode id; without a
 * filter every link row comes back.
 */
using Lanrobex.App.Database.Base;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Filters.Reservation;

namespace Lanrobex.App.Database.Reservation;

public class RecurringAppointmentPaymentModeDao : BaseEntityDao<RecurringAppointmentPaymentModeEntity>
{
    public async Task<List<RecurringAppointmentPaymentModeEntity>> GetAllAsync(RecurringAppointmentPaymentModeFilter filter)
    {
        var sqlQuery = $"SELECT * from {nameof(RecurringAppointmentPaymentModeEntity)} WHERE 1=1 ";
        if (filter != null)
        {
            sqlQuery += GetBaseFilter(filter);
            if (filter.RecurringAppointmentId.HasValue)
                sqlQuery += $@" AND RecurringAppointmentId = '{filter.RecurringAppointmentId.Value:D}'";
            // Checked for Count > 0 because an empty list would render as in (''), which matches
            // nothing; skipping it leaves the id list unconstrained instead.
            if (filter.RecurringAppointmentIds != null && filter.RecurringAppointmentIds.Count > 0)
                sqlQuery += $@" AND RecurringAppointmentId in ('{string.Join("','", filter.RecurringAppointmentIds.Select(o => o.ToString("D")))}')";
            if (filter.PaymentModeId.HasValue)
                sqlQuery += $@" AND PaymentModeId = '{filter.PaymentModeId.Value:D}'";
        }

        return await Connection.QueryAsync<RecurringAppointmentPaymentModeEntity>(sqlQuery);
    }
}
