using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Export;

/// <summary>
/// Interface for the export service.
/// </summary>
public interface IExportService
{
    /// <summary>
    /// Exports all the data in the specified format and shares the file.
    /// </summary>
    /// <param name="format">The format of the exported file.</param>
    /// <param name="includeDisabledClients">True if disabled clients should be included</param>
    /// <returns>The file path of the exported file.</returns>
    Task<string> ExportAllAsync(ExportFormatEnum format, bool includeDisabledClients);
}
