/*
 * Declares the storage contract for reservation models keyed by Guid. It adds a filtered list
 * query with an optional maxResultCount and an organisation-wide delete.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IReservationRepository : IBaseEntityRepository<Domain.Models.Reservation.ReservationModel, Guid>
{
    Task<List<ReservationModel>> GetAllReservationsAsync(ReservationFilter filter, int maxResultCount = 0);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
