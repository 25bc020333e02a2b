/*
 * Raises NewPendingChanges when a reported entity carries a pending update. Without a transaction
 * the event fires at once. With a transaction, the connection is kept in PendingConnexions and the
 * event waits until the connection's TransactionCompleted names that transaction as committed;
 * rolled back transactions raise nothing. The handler is attached when the list goes from empty to
 * one entry and detached when it empties again, so it is attached at most once while any
 * transaction is pending.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure.Utility;
using Lanrobex.App.TinyIoC;

namespace Lanrobex.App.Services.SQLReporter
{
    public class SQLReporter : ISQLReporter
    {
        public readonly ISQLiteAsyncConnectionSecure Connection;

        public event EventHandler NewPendingChanges;

        /// <summary>
        /// Handle list of connection that contains change but the transaction is not ended
        /// </summary>
        public List<global::SQLite.SQLiteConnection> PendingConnexions = new List<global::SQLite.SQLiteConnection>();

        /// <summary>
        /// Constructor
        /// </summary>
        public SQLReporter()
        {
            // The connection is resolved from the IoC container and is the source of the
            // TransactionCompleted events that release deferred reports.
            Connection = IoC.Resolve<ISQLiteAsyncConnectionSecure>();
        }

        /// <summary>
        /// Report change
        /// </summary>
        /// <param name="item">Instance with change</param>
        public void ReportChange<T>(T item, global::SQLite.SQLiteConnection transaction) where T : class, IEntity, new()
        {
            if (item == null)
            {
                return;
            }

            // Only BaseEntity instances expose the pending-update flag, so any other IEntity is
            // ignored.
            var baseEntity = item as BaseEntity;
            if (baseEntity != null)
            {
                if (baseEntity.HasPendingUpdate || baseEntity.HasPendingUpdate)
                {
                    if (transaction == null)
                    {
                        ReportPendingChanges();
                    }
                    else
                    {
                        ReportPendingChangesDefered(transaction);
                    }
                }
            }
        }

        private void ReportPendingChanges()
        {
            NewPendingChanges?.Invoke(this, EventArgs.Empty);
        }


        private void ReportPendingChangesDefered(global::SQLite.SQLiteConnection transaction)
        {
            // A connection already in the list is not added again, so several changes in one
            // transaction give one event on commit.
            if (!PendingConnexions.Contains(transaction))
            {
                PendingConnexions.Add(transaction);
                if (PendingConnexions.Count == 1)
                {
                    Connection.TransactionCompleted += Connection_TransactionCompleted;
                }
            }
        }

        private void Connection_TransactionCompleted(object sender, TransactionCompletedEventArgs e)
        {
            // Remove returns false for a transaction this reporter never tracked, and such
            // completions are ignored.
            if (!PendingConnexions.Remove(e.Transaction))
            {
                return;
            }

            if (PendingConnexions.Count == 0)
            {
                Connection.TransactionCompleted -= Connection_TransactionCompleted;
            }

            // Changes from a rolled back transaction are dropped without an event.
            if (e.IsCommited)
            {
                this.ReportPendingChanges();
            }
        }
    }
}
