/*
 * Exposes read-only database settings: a password, the database file path and a copy path.
 */
namespace Lanrobex.App.Services.SQLiteAsyncConnectionSecure
{
    public interface ISQLiteConnectionSecureConfiguration
    {
        string DbPassword { get; }
        string DbFilePath { get; }
        string DbFileCopyPath { get; }
    }
}
