/*
 * Holds the settings: the secure connection's constructor reads the path and the password, and the
 * copy path is kept alongside them.
 */
using SQLite;
using Microsoft.Maui.Storage;

namespace Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

public class SQLiteConnectionSecureConfiguration : ISQLiteConnectionSecureConfiguration
{

    public string DbFilePath { get; set; }
    public string DbFileCopyPath { get; set; }
    public string DbPassword { get; set; }
}
