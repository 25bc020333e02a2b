/*
 * Data access for breed rows; all of its behaviour comes from the base entity DAO.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.Domain.Filters.ReferenceData;

namespace Lanrobex.App.Database.ReferenceData
{
    public class BreedDao : Database.Base.BaseEntityDao<BreedEntity>
    {
        public BreedDao(): base()
        {
            
        }
    }
}
