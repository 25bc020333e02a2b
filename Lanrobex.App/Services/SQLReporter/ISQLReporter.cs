/*
 * Declares change reporting for entities, optionally inside a caller's SQLite transaction, plus a
 * pending-changes event.
 */
using Lanrobex.App.DatabaseEntities.Base;
using SQLite;

namespace Lanrobex.App.Services.SQLReporter
{
    public interface ISQLReporter
    {
        void ReportChange<T>(T item, SQLiteConnection transaction = null) where T : class, IEntity, new();

        public event EventHandler NewPendingChanges;
    }
}
