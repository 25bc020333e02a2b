/*
 * Declares the storage contract for regular-appointment level models keyed by Guid, with a
 * filtered list query that has no result cap and an organisation-wide delete.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRegularAppointmentLevelRepository : IBaseEntityRepository<Domain.Models.Reservation.RegularAppointmentLevelModel, Guid>
{
    Task<List<RegularAppointmentLevelModel>> GetAllRegularAppointmentLevelsAsync(RegularAppointmentLevelFilter filter);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
