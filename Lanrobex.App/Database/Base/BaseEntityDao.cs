/*
 * Adds soft state changes and filter SQL for entities deriving from BaseEntity. Enabling,
 * disabling and deleting do not remove rows. They load the entity, set a flag plus
 * HasPendingUpdate, and save it through UpdateAsync, so it then appears in
 * GetAllPendingChangesAsync. DeleteAllAsync repeats DeleteAsync inside one transaction, and
 * PrepareDeleteAsync is the hook a subclass can override. GetBaseFilter turns a filter's include
 * flags into AND clauses that subclass queries append after WHERE 1=1.
 */
namespace Lanrobex.App.Database.Base
{
    using Lanrobex.App.DatabaseEntities.Base;
    using Lanrobex.App.Extensions;
    using Lanrobex.Domain.Filters;

    using System.Text;

    public abstract class BaseEntityDao<T> : BaseDao<T>
    where T : BaseEntity, new()
    {
        /// <summary>
        /// Returns false when no entity has the id, otherwise the result of UpdateAsync. It runs
        /// only on the shared connection.
        /// </summary>
        public async Task<bool> UpdateIsEnabledAsync(Guid id, bool isEnabled)
        {
            T entity = await this.FindAsync(id);

            if (entity is null) { return false; }

            entity.IsEnabled = isEnabled;
            entity.HasPendingUpdate = true;

            return await this.UpdateAsync(entity);
        }

        /// <summary>
        /// When isDeleted is true the entity is marked deleted, and when false it is restored. The
        /// row stays in both cases, and an unknown id returns false.
        /// </summary>
        public async Task<bool> DeleteAsync(
                                               Guid id,
                                               bool isDeleted,
                                               SQLite.SQLiteConnection transaction = null)
        {
            T entity = await this.FindAsync(id, transaction);

            if (entity is null) { return false; }

            // The hook runs before UpdateAsync, so whatever it changes on the entity is saved in
            // the same update.
            await this.PrepareDeleteAsync(entity, isDeleted);

            return await this.UpdateAsync(entity, transaction);
        }

        // Method that can be overriden to apply some specific treatment in addition (for example deletion of sub entities)
        protected virtual Task PrepareDeleteAsync(T entity, bool isDeleted)
        {
            entity.IsDeleted = isDeleted;
            entity.HasPendingUpdate = true;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns how many ids were found and updated. Unknown ids are skipped rather than treated
        /// as errors.
        /// </summary>
        public async Task<int> DeleteAllAsync(
                                              IEnumerable<Guid> ids,
                                              bool isDeleted,
                                              SQLite.SQLiteConnection transaction = null)
        {
            // Empty input returns 0 before any transaction is opened.
            if (ids.Count() == 0) { return 0; }

            int deletedCount = 0;

            if (transaction is null)
            {
                // Without a caller transaction, all soft deletes share one transaction opened by
                // the connection wrapper.
                await this.Connection.RunTaskInTransactionAsync(async localTransaction =>
                {
                    foreach (Guid id in ids)
                    {
                        bool wasOperationSuccessful = await this.DeleteAsync(id, isDeleted, localTransaction);

                        deletedCount += wasOperationSuccessful ? 1 : 0;
                    }
                });
            }
            else
            {
                foreach (Guid id in ids)
                {
                    bool wasOperationSuccessful = await this.DeleteAsync(id, isDeleted, transaction);

                    deletedCount += wasOperationSuccessful ? 1 : 0;
                }
            }

            return deletedCount;
        }

        /// <summary>
        /// Returns rows flagged for a pending update or insert, with the oldest CreationDate first.
        /// </summary>
        public async Task<List<T>> GetAllPendingChangesAsync()
           => await this.Connection.QueryAsync<T>(
               $"select * from {typeof(T).Name} where {nameof(BaseEntity.HasPendingUpdate)}=1 OR {nameof(BaseEntity.HasPendingInsert)}=1 ORDER BY {nameof(BaseEntity.CreationDate)}");

        /// <summary>
        /// Each pair of include flags gives no clause when both are true, an always-false clause
        /// when both are false, and otherwise a test on the column. For example, enabled only and
        /// not-deleted only with alias note give ' AND note.IsEnabled = 1 ' and then ' AND
        /// note.IsDeleted = 0 '.
        /// </summary>
        protected virtual string GetBaseFilter(BaseFilter filter, string tableAlias = null)
        {
            // An alias qualifies the column names for joined queries.
            string tablePrefix = String.IsNullOrEmpty(tableAlias)
                ? string.Empty
                : tableAlias + ".";

            StringBuilder sqlStatement = new StringBuilder();


            if (!(filter.IncludeEnabled && filter.IncludeDisabled))
            {
                // AND 1 = 0 makes the whole query return no rows.
                if (!filter.IncludeEnabled && !filter.IncludeDisabled) { sqlStatement.Append($@" AND 1 = 0 "); }
                else if (filter.IncludeEnabled) { sqlStatement.Append($@" AND {tablePrefix}{nameof(BaseEntity.IsEnabled)} = 1 "); }
                else { sqlStatement.Append($@" AND {tablePrefix}{nameof(BaseEntity.IsEnabled)} = 0 "); }
            }

            if (!(filter.IncludeDeleted && filter.IncludeNotDeleted))
            {
                if (!filter.IncludeDeleted && !filter.IncludeNotDeleted) { sqlStatement.Append($@" AND 1 = 0 "); }
                else if (filter.IncludeDeleted) { sqlStatement.Append($@" AND {tablePrefix}{nameof(BaseEntity.IsDeleted)} = 1 "); }
                else { sqlStatement.Append($@" AND {tablePrefix}{nameof(BaseEntity.IsDeleted)} = 0 "); }
            }


            return sqlStatement.ToString();
        }
    }
}
