/*
 * Declares the storage contract for organisation reservation-configuration models keyed by Guid.
 * It adds a filtered list query, a single active-configuration lookup and an organisation-wide
 * delete.
 */
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Domain.Models.OrganisationData;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IReservationConfigurationRepository : IBaseEntityRepository<Domain.Models.OrganisationData.ReservationConfigurationModel, Guid>
{
    Task<List<ReservationConfigurationModel>> GetAllReservationConfigurationsAsync(ReservationConfigurationFilter filter);
    /// <summary>
    /// Takes only an organisation id and returns one model rather than a list.
    /// </summary>
    Task<ReservationConfigurationModel> GetActiveReservationConfigurationAsync(Guid organisationId);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
