/*
 * Pairs a Guid with an integer count and does not derive from Entity.
 */
namespace Lanrobex.App.DatabaseEntities
{

    public class CountById
    {
        public Guid Id { get; set; }

        public Int32 Count { get; set; }
    }
}
