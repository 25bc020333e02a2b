/*
 * Declares the storage contract for recurring-appointment models keyed by Guid. It adds a filtered
 * list query, whose maxResultCount defaults to 0, and a delete for one organisation.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRecurringAppointmentRepository : IBaseEntityRepository<Domain.Models.Reservation.RecurringAppointmentModel, Guid>
{
    Task<List<RecurringAppointmentModel>> GetAllRecurringAppointmentsAsync(RecurringAppointmentFilter filter, int maxResultCount = 0);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
