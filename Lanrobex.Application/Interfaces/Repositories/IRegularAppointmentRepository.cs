/*
 * Declares the storage contract for regular-appointment models keyed by Guid. Besides a filtered
 * list and an organisation-wide delete, it offers an id-only lookup and a batch detach.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRegularAppointmentRepository : IBaseEntityRepository<Domain.Models.Reservation.RegularAppointmentModel, Guid>
{
    Task<List<RegularAppointmentModel>> GetAllRegularAppointmentsAsync(RegularAppointmentFilter filter, int maxResultCount = 0);
    /// <summary>
    /// Only hasActiveReservation is required; the other three arguments are nullable and default to
    /// null, and the result holds ids rather than models.
    /// </summary>
    Task<List<Guid>> GetAllRegularAppointmentIdsByActiveReservationExistenceAsync(bool hasActiveReservation, Guid? recurringAppointmentId = null, Guid? organisationId = null, bool? isAppointmentCanceled = null);
    /// <summary>
    /// Takes a whole list of ids and returns an int, so a batch of appointments goes through one
    /// call.
    /// </summary>
    Task<int> DetachAllRegularAppointmentAsync(List<Guid> regularAppointmentIds);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
