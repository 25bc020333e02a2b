/*
 * Declares the storage contract for pending-prospect reservation models keyed by Guid, with a
 * filtered list query and two kinds of delete.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IReservationPendingProspectRepository : IBaseEntityRepository<Domain.Models.Reservation.ReservationPendingProspectModel, Guid>
{
    /// <summary>
    /// Returns a plain Task with no result, while DeleteAllByOrganisationIdAsync returns an int.
    /// </summary>
    Task DeleteAllByIdAsync(List<Guid> ids);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
    Task<List<ReservationPendingProspectModel>> GetAllReservationPendingProspectsAsync(ReservationPendingProspectFilter filter, int maxResultCount = 0);
}
