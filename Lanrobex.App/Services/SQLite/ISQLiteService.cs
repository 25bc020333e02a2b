/*
 * Declares database setup, content purge, and a debug export that reports success.
 */
namespace Lanrobex.App.Services.SQLite
{
    public interface ISQLiteService
    {
        Task<int> InitializeDBAsync();
        Task PurgeDBContentAsync();
        Task<bool> ExportDatabaseForDebugAsync();
    }
}
