/*
 * Declares an asynchronous SQLite connection whose members follow sqlite-net's
 * SQLiteAsyncConnection: table and index creation, insert, update, delete, finds, raw queries and
 * transactions, plus two entity helpers constrained to IEntity. RunTaskInTransactionAsync hands
 * its callback a synchronous SQLiteConnection, the same type other services accept as an optional
 * transaction parameter, so work inside the callback can pass that connection down to them.
 * TransactionCompleted lets listeners react to finished transactions.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure.Utility;
using SQLite;
using System.Linq.Expressions;

namespace Lanrobex.App.Services.SQLiteAsyncConnectionSecure
{
    public interface ISQLiteAsyncConnectionSecure
    {
        /// <summary>
        /// Only these two members require a class implementing IEntity; the other generic members
        /// require at most a parameterless constructor.
        /// </summary>
        Task<List<T>> GetAllAsync<T>() where T : class, IEntity, new();
        Task<int> GetCountAsync<T>() where T : class, IEntity, new();

        event EventHandler<TransactionCompletedEventArgs> TransactionCompleted;

        Task CloseAsync();

        /// <summary>
        /// Types are passed as a params array; the generic overloads below cover two to five types,
        /// each needing a parameterless constructor.
        /// </summary>
        Task<CreateTablesResult> CreateTablesAsync(CreateFlags createFlags = CreateFlags.None, params Type[] types);
        Task<CreateTablesResult> CreateTablesAsync<T, T2, T3, T4, T5>(CreateFlags createFlags = CreateFlags.None) where T : new() where T2 : new() where T3 : new() where T4 : new() where T5 : new();
        Task<CreateTablesResult> CreateTablesAsync<T, T2, T3, T4>(CreateFlags createFlags = CreateFlags.None) where T : new() where T2 : new() where T3 : new() where T4 : new();
        Task<CreateTablesResult> CreateTablesAsync<T, T2, T3>(CreateFlags createFlags = CreateFlags.None) where T : new() where T2 : new() where T3 : new();
        Task<CreateTablesResult> CreateTablesAsync<T, T2>(CreateFlags createFlags = CreateFlags.None) where T : new() where T2 : new();

        /// <summary>
        /// Single-table forms return CreateTableResult rather than the CreateTablesResult of the
        /// multi-table forms.
        /// </summary>
        Task<CreateTableResult> CreateTableAsync(Type ty, CreateFlags createFlags = CreateFlags.None);
        Task<CreateTableResult> CreateTableAsync<T>(CreateFlags createFlags = CreateFlags.None) where T : new();

        /// <summary>
        /// Deletion is by entity instance, by primary key with a TableMapping or a type argument,
        /// or of a whole table; each returns an int.
        /// </summary>
        Task<int> DeleteAsync(object objectToDelete);
        Task<int> DeleteAsync(object primaryKey, TableMapping map);
        Task<int> DeleteAsync<T>(object primaryKey);
        Task<int> DeleteAllAsync(TableMapping map);
        Task<int> DeleteAllAsync<T>();

        /// <summary>
        /// Dropping works by TableMapping or by type argument, and only the generic form needs a
        /// parameterless constructor.
        /// </summary>
        Task<int> DropTableAsync(TableMapping map);
        Task<int> DropTableAsync<T>() where T : new();

        /// <summary>
        /// Executes arbitrary SQL against database.
        /// </summary>
        /// <param name="query">The query to execute.</param>
        /// <param name="args">The arguments.</param>
        /// <returns>The number of rows modified.</returns>
        Task<int> ExecuteAsync(string query, params object[] args);

        /// <summary>
        /// Executes a query then returns the first column of the first row of the result
        /// as the specified type.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the returned value.
        /// </typeparam>
        /// <param name="query">The SQL query to execute.</param>
        /// <param name="args">
        /// The arguments to substitute for the occurences of '?' in
        /// the query.
        /// </param>
        /// <returns>
        /// The first column of the first row of results as <typeparamref name="T"/>.
        /// </returns>
        Task<T> ExecuteScalarAsync<T>(string query, params object[] args);

        /// <summary>
        /// Lookups are by primary key, predicate expression or raw query; the untyped overloads
        /// take a TableMapping and return object, so callers must cast.
        /// </summary>
        Task<object> FindAsync(object pk, TableMapping map);
        Task<T> FindAsync<T>(Expression<Func<T, bool>> predicate) where T : new();
        Task<T> FindAsync<T>(object pk) where T : new();

        Task<object> FindWithQueryAsync(TableMapping map, string query, params object[] args);
        Task<T> FindWithQueryAsync<T>(string query, params object[] args) where T : new();

        /// <summary>
        /// Returns column metadata as sqlite-net ColumnInfo for a table named by string.
        /// </summary>
        Task<List<SQLiteConnection.ColumnInfo>> GetTableInfoAsync(string tableName);

        /// <summary>
        /// The extra string and Type arguments let a caller alter the insert statement and the
        /// mapped type; InsertOrReplaceAsync is the replace-on-conflict form.
        /// </summary>
        Task<int> InsertAsync(object obj);
        Task<int> InsertAsync(object obj, string extra);
        Task<int> InsertAsync(object obj, string extra, Type objType);
        Task<int> InsertAsync(object obj, Type objType);
        Task<int> InsertOrReplaceAsync(object obj);
        Task<int> InsertOrReplaceAsync(object obj, Type objType);
        /// <summary>
        /// Bulk inserts take a non-generic IEnumerable and default runInTransaction to true, so a
        /// batch runs as one transaction unless the caller passes false.
        /// </summary>
        Task<int> InsertAllAsync(System.Collections.IEnumerable objects, bool runInTransaction = true);
        Task<int> InsertAllAsync(System.Collections.IEnumerable objects, string extra, bool runInTransaction = true);
        Task<int> InsertAllAsync(System.Collections.IEnumerable objects, Type objType, bool runInTransaction = true);

        Task<int> UpdateAsync(object obj);
        Task<int> UpdateAsync(object obj, Type objType);
        /// <summary>
        /// UpdateAllAsync has the same runInTransaction default of true.
        /// </summary>
        Task<int> UpdateAllAsync(System.Collections.IEnumerable objects, bool runInTransaction = true);

        /// <summary>
        /// QueryAsync maps each row to an object, through a TableMapping or through T, whereas
        /// QueryScalarsAsync returns the first column of each row as T.
        /// </summary>
        Task<List<object>> QueryAsync(TableMapping map, string query, params object[] args);
        Task<List<T>> QueryAsync<T>(string query, params object[] args) where T : new();
        Task<List<T>> QueryScalarsAsync<T>(string query, params object[] args);


        Task RunTaskInTransactionAsync(Func<SQLiteConnection, Task> task, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Synchronous and returning an AsyncTableQuery, so building the query needs no await;
        /// awaiting happens when the query is run.
        /// </summary>
        AsyncTableQuery<T> Table<T>() where T : new();

        /// <summary>
        /// Indexes are created on one or several columns, with an optional index name and
        /// uniqueness; the generic form takes the column from a property expression.
        /// </summary>
        Task<int> CreateIndexAsync(string tableName, string columnName, bool unique = false);
        Task<int> CreateIndexAsync(string indexName, string tableName, string columnName, bool unique = false);
        Task<int> CreateIndexAsync(string indexName, string tableName, string[] columnNames, bool unique = false);
        Task<int> CreateIndexAsync(string tableName, string[] columnNames, bool unique = false);
        Task<int> CreateIndexAsync<T>(Expression<Func<T, object>> property, bool unique = false);
    }
}
