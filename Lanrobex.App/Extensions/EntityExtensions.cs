using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.Extensions;

public static class EntityExtensions
{
    /// <summary>
    /// Marks the entity as synchronised with the server (once its changes were pushed).
    /// </summary>
    public static T ClearPendingChanges<T>(this T entity) where T : BaseEntity
    {
        // A null entity is returned as null. Only the flags change; nothing is saved here.
        if (entity is not null)
        {
            entity.HasPendingInsert = false;
            entity.HasPendingUpdate = false;
        }

        return entity;
    }

    public static IEnumerable<T> ClearPendingChanges<T>(this IEnumerable<T> entities) where T : BaseEntity
    {
        if (entities is null) { return entities; }

        // The whole sequence is enumerated here, and null elements are skipped by the
        // single-entity overload.
        foreach (T entity in entities)
        {
            entity.ClearPendingChanges();
        }

        return entities;
    }
}
