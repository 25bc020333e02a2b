/*
 * Declares the SQLite maintenance contract: create sync info on a synchronous connection, read the
 * database user version, and upgrade to the latest version over a secure async connection.
 */
using SQLite;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

namespace Lanrobex.App.Services.SQLiteUpdater
{
    public interface ISQLiteUpdater
    {
        void CreateSyncInfo(SQLiteConnection sqliteConnection);

        Task<int> GetDatabaseUserVersionAsync(ISQLiteAsyncConnectionSecure connection);

        Task<int> UpgradeDatabaseToLatestAsync(ISQLiteAsyncConnectionSecure connection);
    }
}
