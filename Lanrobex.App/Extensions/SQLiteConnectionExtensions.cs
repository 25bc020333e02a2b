/*
 * Reads every row of an entity's table into a list over a synchronous sqlite-net connection.
 */
using SQLite;
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.Extensions;

public static class SQLiteConnectionExtensions
{
    public static List<T> GetAll<T>(this SQLiteConnection connection) where T : class, IEntity, new()
    {
        return connection.Table<T>().ToList();
    }
}
