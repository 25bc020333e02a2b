using System.Data;

namespace Lanrobex.App.Services.DummyData;

///<summary>
/// Interface for dummy data services.
///</summary>
public interface IDummyDataService
{
    /// <summary>
    /// Creates a dummy data table asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains the created dummy data table.</returns>
    Task<DataTable> CreateDummyDataTableAsync();

    /// <summary>
    /// Retrieves the comment for a specific column in the dummy data table.
    /// </summary>
    /// <param name="columnName">The name of the column.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the comment for the specified column.</returns>
    Task<string> GetColumnCommentAsync(string columnName);

    /// <summary>
    /// Retrieves the comments for the membership activities column in the dummy data table.
    /// </summary>
    /// <returns>A task representing the asynchronous operation. The task result contains the comment for the membership activities column.</returns>
    Task<string> GetMembershipActivitiesCommentAsync();
}
