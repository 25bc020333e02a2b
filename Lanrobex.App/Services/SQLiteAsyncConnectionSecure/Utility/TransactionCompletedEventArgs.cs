/*
 * Passes TransactionCompleted handlers the connection that ran the transaction and whether the
 * transaction was committed or rolled back.
 */
using SQLite;

namespace Lanrobex.App.Services.SQLiteAsyncConnectionSecure.Utility;
public class TransactionCompletedEventArgs : EventArgs
{
    public SQLiteConnection Transaction { get; private set; }
    public bool IsCommited { get; private set; }

    public TransactionCompletedEventArgs(SQLiteConnection transaction, bool isCommited)
    {
        Transaction = transaction;
        IsCommited = isCommited;
    }
}
