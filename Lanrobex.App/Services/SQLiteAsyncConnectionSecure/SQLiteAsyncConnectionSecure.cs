/*
 * Opens the configured database file with the configured password as its key and adds whole-table
 * helpers and a transaction runner. The read helpers use the entity's class name as the table
 * name. RunTaskInTransactionAsync holds the connection lock on a pool thread, then commits or
 * rolls back, and in either case raises TransactionCompleted.
 */
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure.Utility;
using SQLite;
namespace Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

public class SQLiteAsyncConnectionSecure : SQLiteAsyncConnection, ISQLiteAsyncConnectionSecure
{
    public event EventHandler<TransactionCompletedEventArgs> TransactionCompleted;

    public SQLiteAsyncConnectionSecure(ISQLiteConnectionSecureConfiguration config)
    : base(new SQLiteConnectionString(config.DbFilePath, true, config.DbPassword, null, c => { }, null))
    {
    }

    /// <summary>
    /// Works only when the table's name is exactly the class name.
    /// </summary>
    public async Task<List<T>> GetAllAsync<T>() where T : class, DatabaseEntities.Base.IEntity, new()
    {
        return await QueryAsync<T>($@"select * from {typeof(T).Name}");
    }

    public async Task<int> GetCountAsync<T>() where T : class, DatabaseEntities.Base.IEntity, new()
    {
        return await ExecuteScalarAsync<int>($@"SELECT COUNT(*) FROM {typeof(T).Name} ");
    }

    public async Task RunTaskInTransactionAsync(Func<SQLiteConnection, Task> transactionTask, CancellationToken cancellationToken = default)
    {
        if (transactionTask == null)
        {
            throw new ArgumentNullException(nameof(transactionTask));
        }
        
        cancellationToken.ThrowIfCancellationRequested();
        var conn = GetConnection();
        // The callback is blocked on while the lock is held, so other calls on this connection
        // wait until it finishes. Cancellation is checked before and after taking the lock, but
        // not while the callback runs.
        await Task.Run(() =>
        {
            using (conn.Lock())
            {
                cancellationToken.ThrowIfCancellationRequested();
                conn.BeginTransaction();
                var isCommited = false;
                try
                {
                    transactionTask(conn).GetAwaiter().GetResult();
                    conn.Commit();
                    isCommited = true;
                }
                catch (Exception)
                {
                    conn.Rollback();
                    throw;
                }
                finally
                {
                    // This also fires after a rollback, with IsCommited false, and the exception
                    // is rethrown afterwards. It does not fire if BeginTransaction throws.
                    RaiseTransactionFinished(new TransactionCompletedEventArgs(conn, isCommited));
                }
            }
        });
    }

    private void RaiseTransactionFinished(TransactionCompletedEventArgs args)
    {
        TransactionCompleted?.Invoke(this, args);
    }

}
