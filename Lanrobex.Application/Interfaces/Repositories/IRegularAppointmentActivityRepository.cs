/*
 * Declares the storage contract for regular-appointment activity models keyed by Guid, with a
 * filtered list query and an organisation-wide delete.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRegularAppointmentActivityRepository : IBaseEntityRepository<Domain.Models.Reservation.RegularAppointmentActivityModel, Guid>
{
    /// <summary>
    /// This query has no maxResultCount parameter, so callers cannot cap the result size through
    /// this signature.
    /// </summary>
    Task<List<RegularAppointmentActivityModel>> GetAllRegularAppointmentActivitiesAsync(RegularAppointmentActivityFilter filter);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
