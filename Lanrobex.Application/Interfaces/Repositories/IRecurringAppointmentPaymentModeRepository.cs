/*
 * Declares the storage contract for recurring-appointment payment-mode models keyed by Guid. It
 * adds a filtered list query with an optional maxResultCount and a delete that takes one
 * organisation id.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRecurringAppointmentPaymentModeRepository : IBaseEntityRepository<Domain.Models.Reservation.RecurringAppointmentPaymentModeModel, Guid>
{
    Task<List<RecurringAppointmentPaymentModeModel>> GetAllRecurringAppointmentPaymentModesAsync(RecurringAppointmentPaymentModeFilter filter, int maxResultCount = 0);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
