/*
 * Declares the data access class for reservation configuration rows; it adds nothing beyond what
 * the base entity DAO provides.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class ReservationConfigurationDao : Database.Base.BaseEntityDao<ReservationConfigurationEntity>
    {
        public ReservationConfigurationDao() : base()
        {

        }
    }
}
