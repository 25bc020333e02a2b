/*
 * Provides the generic SQLite read and write operations for the data access classes, each table
 * being named after its entity type. Most methods take an optional synchronous SQLiteConnection
 * transaction. When it is absent they run on the shared async connection, and batch or singleton
 * writes open their own transaction through RunTaskInTransactionAsync and pass it down to the
 * single-item methods. InsertOrReplaceAsync, UpdateAsync and ReplaceSingleton notify the SQL
 * reporter after each write. The singleton helpers treat a table as holding at most one row.
 */
namespace Lanrobex.App.Database.Base
{
    using Lanrobex.App.DatabaseEntities.Base;
    using Lanrobex.App.Extensions;
    using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
    using Lanrobex.App.Services.SQLReporter;
    using Lanrobex.App.TinyIoC;


    /// <summary>
    /// T must be a class with a parameterless constructor that implements IEntity, which supplies
    /// the Id used by lookups and singleton handling.
    /// </summary>
    public abstract class BaseDao<T>
       where T : class, IEntity, new()
    {
        /// <summary>
        /// This shared async connection is used whenever no transaction is passed.
        /// </summary>
        public readonly ISQLiteAsyncConnectionSecure Connection;
        public readonly ISQLReporter SqlReporter;

        /// <summary>
        /// Both dependencies are resolved from the IoC container at construction, so their
        /// registrations must exist before any DAO is created.
        /// </summary>
        public BaseDao()
        {
            this.Connection = IoC.Resolve<ISQLiteAsyncConnectionSecure>();
            this.SqlReporter = IoC.Resolve<ISQLReporter>();
        }

        /// <summary>
        /// The table name is the entity's type name, so NoteEntity maps to a table called
        /// NoteEntity, and the raw SQL here relies on that.
        /// </summary>
        public string TableName => typeof(T).Name;

        /// <summary>
        /// Returns true when the underlying call reports at least one affected row.
        /// </summary>
        public virtual async Task<bool> InsertOrReplaceAsync(T item, SQLite.SQLiteConnection transaction = null)
        {
            int insertedCount = transaction is null
                ? await this.Connection.InsertOrReplaceAsync(item)
                : transaction.InsertOrReplace(item);

            // The change is reported even when no row was affected. The reporter is given the
            // transaction, which is null when none was passed.
            this.SqlReporter.ReportChange(item, transaction);

            return insertedCount > 0;
        }

        public virtual async Task<int> InsertOrReplaceAllAsync(IEnumerable<T> items, SQLite.SQLiteConnection transaction = null)
        {
            // Empty input returns 0 without opening a transaction.
            if (items.Count() == 0) { return 0; }

            int insertedCount = 0;

            if (transaction is null)
            {
                // Without a caller transaction, all items are written through one transaction
                // opened by the connection wrapper.
                await this.Connection.RunTaskInTransactionAsync(async localTransaction =>
                {
                    foreach (T item in items)
                    {
                        // The count grows by one for each item whose write touched a row, so 3
                        // items with 3 successful writes return 3.
                        bool wasOperationSuccessfull = await this.InsertOrReplaceAsync(item, localTransaction);

                        insertedCount += wasOperationSuccessfull ? 1 : 0;
                    }
                });
            }
            else
            {
                foreach (T item in items)
                {
                    bool wasOperationSuccessfull = await this.InsertOrReplaceAsync(item, transaction);

                    insertedCount += wasOperationSuccessfull ? 1 : 0;
                }
            }

            return insertedCount;
        }

        public virtual async Task<bool> UpdateAsync(T entity, SQLite.SQLiteConnection transaction = null)
        {
            int updatedCount = transaction is null
                  ? await this.Connection.UpdateAsync(entity)
                  : transaction.Update(entity);

            this.SqlReporter.ReportChange(entity, transaction);

            return updatedCount > 0;
        }

        /// <summary>
        /// Looks up a row by primary key and returns null when no row matches.
        /// </summary>
        public virtual async Task<T> FindAsync(Guid guid, SQLite.SQLiteConnection transaction = null) => transaction is null
                ? await this.Connection.FindAsync<T>(guid)
                : transaction.Find<T>(guid);

        /// <summary>
        /// Null or empty ids return an empty list without querying.
        /// </summary>
        public virtual async Task<List<T>> FindAllAsync(IEnumerable<Guid> guids, SQLite.SQLiteConnection transaction = null)
        {
            if (guids is null || !guids.Any()) { return new List<T>(); }

            // Ids are inlined as quoted D-format strings, so two ids give WHERE Id IN ('…','…').
            // Ids that match no row are simply absent from the result.
            string sqlStatement = $"SELECT * from {this.TableName}" +
                                  $" WHERE {nameof(IEntity.Id)} IN ('{String.Join("','", guids.Select(guid => guid.ToString("D")))}')";

            return transaction is null
                ? await this.Connection.QueryAsync<T>(sqlStatement)
                : transaction.Query<T>(sqlStatement);
        }

        /// <summary>
        /// Reads the whole table on the shared connection. This method and GetCountAsync take no
        /// transaction.
        /// </summary>
        public virtual async Task<List<T>> GetAllAsync() => await this.Connection.GetAllAsync<T>();

        public virtual async Task<int> GetCountAsync() => await this.Connection.GetCountAsync<T>();

        public virtual async Task<T> GetSingletonAsync(SQLite.SQLiteConnection transaction = null)
        {
            List<T> allEntities = transaction is null
                ? await this.Connection.GetAllAsync<T>()
                : transaction.GetAll<T>();

            // Returns null when the table is empty. SingleOrDefault throws if more than one row
            // exists.
            return allEntities.SingleOrDefault();
        }

        /// <summary>
        /// When keepExistingSingletonId is true, the new entity takes the old row's Id, so the
        /// singleton's Id stays the same across replacements.
        /// </summary>
        public virtual async Task<bool> ReplaceSingleton(T entity, SQLite.SQLiteConnection transaction = null, bool keepExistingSingletonId = false)
        {
            // The current row is read before any new transaction opens. Without a caller
            // transaction, the delete and insert then run together in one new transaction.
            T currentEntity = await this.GetSingletonAsync(transaction);
            int insertedCount = 0;

            if (transaction is null)
            {
                await this.Connection.RunTaskInTransactionAsync(newTransaction =>
                {
                    insertedCount = ReplaceSingletonInternal(newTransaction, currentEntity, entity, keepExistingSingletonId);
                    return Task.CompletedTask;
                });
            }
            else
            {
                insertedCount = ReplaceSingletonInternal(transaction, currentEntity, entity, keepExistingSingletonId);
            }

            // The reporter receives the caller's transaction, which is null when a new one was
            // opened internally.
            this.SqlReporter.ReportChange(entity, transaction);

            return insertedCount > 0;
        }

        /// <summary>
        /// Deletes the current row if there is one, then inserts the new entity and returns
        /// Insert's row count.
        /// </summary>
        private static int ReplaceSingletonInternal(SQLite.SQLiteConnection newTransaction, T currentEntity, T newEntity, bool keepExistingSingletonId)
        {
            if (currentEntity is not null)
            {
                if (keepExistingSingletonId)
                {
                    // This changes the caller's entity object. The copy happens before Delete,
                    // which works from the current entity's own key.
                    newEntity.Id = currentEntity.Id;
                }

                newTransaction.Delete(currentEntity);
            }

            return newTransaction.Insert(newEntity);
        }

        /// <summary>
        /// Deletes by the singleton's Id on the shared connection. It takes no transaction and does
        /// not notify the SQL reporter.
        /// </summary>
        public virtual async Task<bool> DeleteSingletonAsync()
        {
            int deletedCount = 0;

            T singleton = await this.GetSingletonAsync();

            if (singleton is not null)
            {
                deletedCount = await this.Connection.DeleteAsync<T>(singleton.Id);
            }

            return deletedCount > 0;
        }
    }
}
