/*
 * Gives implementing entities a settable Guid identifier.
 */
namespace Lanrobex.App.DatabaseEntities.Base
{
    public interface IEntity
    {
        Guid Id { get; set; }
    }
}
