/*
 * Base row type with a Guid SQLite primary key; Clone returns a shallow MemberwiseClone copy.
 */
using SQLite;

namespace Lanrobex.App.DatabaseEntities.Base
{
    public class Entity : IEntity
    {
        [PrimaryKey]
        public Guid Id { get; set; }
        public Entity() { }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
   
    }
}
