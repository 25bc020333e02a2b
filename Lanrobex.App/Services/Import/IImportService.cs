using Microsoft.Maui.Storage;

namespace Lanrobex.App.Services.Import;

/// <summary>
/// Interface for the import service, which provides methods for importing data from different file formats.
/// </summary>
public interface IImportService
{
    /// <summary>
    /// Prepares the import operation for the specified file and associated columns.
    /// </summary>
    /// <param name="file">The file to import.</param>
    /// <param name="associatedColumns">The list of associated columns.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the result of the import preparation.</returns>
    Task<PrepareImportResult> PrepareImportAsync(FileResult file, List<AssociatedColumn> associatedColumns);

    /// <summary>
    /// Imports data asynchronously using the specified prepare import result and import options.
    /// </summary>
    /// <param name="prepareImportResult">The result of the prepare import operation.</param>
    /// <param name="importOptions">The options for the import operation.</param>
    /// <returns>A task representing the asynchronous import operation.</returns>
    Task ImportAsync(PrepareImportResult prepareImportResult, ImportOptions importOptions);

    /// <summary>
    /// Determines whether the specified file can be imported.
    /// </summary>
    /// <param name="file">The file to check.</param>
    /// <returns>The result indicating whether the file can be imported.</returns>
    Task<ImportResult> CanImportFileAsync(FileResult file);

    /// <summary>
    /// Creates a fake file for testing or dev purpose.
    /// </summary>
    /// <returns>The path of the fake file.</returns>
    Task<string> GenerateDummyFileAsync();

    /// <summary>
    /// Gets the supported file endings for data import.
    /// </summary>
    /// <returns>An array of file endings.</returns>
    string[] GetSupportedFileEndings();

    /// <summary>
    /// Associates columns from a selected file by retrieving all file columns, comparing and proposing associations, and loading associated columns.
    /// </summary>
    /// <param name="selectedFile">The selected file.</param>
    /// <returns>The result of the column association operation.</returns>
    Task<AssociatedColumnsResult> AssociateColumnsAsync(FileResult selectedFile);

    /// <summary>
    /// Validates the associated columns for a given file.
    /// </summary>
    /// <param name="file">The file to validate.</param>
    /// <param name="associatedColumns">The list of associated columns to validate.</param>
    /// <returns>A <see cref="ImportResult"/> indicating the validation result.</returns>
    Task<ImportResult> ValidateAssociatedColumnsAsync(FileResult file, List<AssociatedColumn> associatedColumns);

    /// <summary>
    /// Saves the associated columns and performs necessary operations.
    /// </summary>
    /// <param name="associatedColumns">The list of associated columns to save.</param>
    /// <param name="allFileColumns">All the columns in the file</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task SaveAssociatedColumnsAsync(List<AssociatedColumn> associatedColumns, IEnumerable<FileColumn> allFileColumns);
}
