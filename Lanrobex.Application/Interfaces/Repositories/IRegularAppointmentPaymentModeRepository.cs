/*
 * Declares the storage contract for regular-appointment payment-mode models keyed by Guid. It adds
 * a filtered list query with an optional maxResultCount and a delete for one organisation.
 */
using Lanrobex.Domain.Filters.Reservation;
using Lanrobex.Domain.Models.Reservation;

namespace Lanrobex.Application.Interfaces.Repositories;

public interface IRegularAppointmentPaymentModeRepository : IBaseEntityRepository<Domain.Models.Reservation.RegularAppointmentPaymentModeModel, Guid>
{
    Task<List<RegularAppointmentPaymentModeModel>> GetAllRegularAppointmentPaymentModesAsync(RegularAppointmentPaymentModeFilter filter, int maxResultCount = 0);
    Task<int> DeleteAllByOrganisationIdAsync(Guid organisationId);
}
