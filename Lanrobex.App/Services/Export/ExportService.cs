/*
 * Builds a spreadsheet export of an organisation's rows. ExportAllAsync looks up the saved
 * account's organisation, loads its rows through ExportDao and passes them to ExportAsync.
 * ExportAsync imports the rows into a one-sheet workbook with a header row and replaces the header
 * keys with localized labels from LocalizedColumnService. It then saves the workbook in the app
 * cache directory as XLSX or as semicolon-separated CSV and returns the file path.
 */
using Lanrobex.App.Database.Export;
using Lanrobex.App.Services.Account;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Syncfusion.XlsIO;

namespace Lanrobex.App.Services.Export;


public class ExportService : IExportService
{
    const string CSV_SEPARATOR = ";";

    public async System.Threading.Tasks.Task<string> ExportAllAsync(ExportFormatEnum format, bool includeDisabledClients)
    {
        // The saved account's organisation id limits the DAO query to that organisation's rows.
        Guid organisationId = (await IoC.Resolve<IAccountService>().GetSavedAccountEntityAsync()).OrganisationId;
        ExportDao exportDao = new ExportDao();
        var rows = await exportDao.ExportAllAsync(organisationId, includeDisabledClients);
        return await ExportAsync(rows, format);
    }

    private async System.Threading.Tasks.Task<string> ExportAsync(List<DatabaseEntities.Export.ExportRow> rows, ExportFormatEnum format)
    {
        // This awaits an already-completed task, so everything below runs synchronously.
        await System.Threading.Tasks.Task.CompletedTask;
        using var engine = new ExcelEngine();

        var application = engine.Excel;
        application.DefaultVersion = ExcelVersion.Excel2016;

        var workbook = application.Workbooks.Create(1);
        var worksheet = workbook.Worksheets[0];

        // Writes the rows from cell A1 with includeHeader set to true, so the first row holds the
        // column names that the localization step looks up as map keys.
        worksheet.ImportData(rows, 1, 1, true);
        
        // Localize headers
        LocalizeWorksheetHeaders(worksheet);
        
        // An unknown format throws here, before any file is created.
        string fileName = GenerateFileName(format);
        string filePath = Path.Combine(Microsoft.Maui.Storage.FileSystem.CacheDirectory, fileName);

        SaveWorkbook(workbook, filePath, format);

        return filePath;
    }

    private static string GenerateFileName(ExportFormatEnum format)
    {
        var extension = format switch
        {
            ExportFormatEnum.Xlsx => "xlsx",
            ExportFormatEnum.Csv => "csv",
            _ => throw new NotImplementedException($"Unexpected format '{format}'")
        };
        // The resource format string receives the timestamp as {0} and the extension as {1}.
        // Because the timestamp is local time to the second, two exports in the same second
        // produce the same name.
        return string.Format(Resources_Strings.MyData_Export_FileNameFormat,
            DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"), extension);
    }
    
    private void LocalizeWorksheetHeaders(IWorksheet worksheet)
    {
        var localizedColumnMap = new LocalizedColumnService().GetLocalizedColumnMap();
        
        // Get first row (headers)
        IRange headerRow = worksheet.Rows[0];
        
        // Only cells whose text is a map key are rewritten. Every other header keeps its original
        // text.
        foreach (IRange cell in headerRow.Cells)
        {
            string columnKey = cell?.Text ?? string.Empty;
            if (localizedColumnMap.TryGetValue(columnKey, out var localizedName))
            {
                cell!.Text = localizedName;
            }
        }
    }

    /// <summary>
    /// FileMode.Create truncates any file already at the path, such as an earlier export that got
    /// the same timestamped name.
    /// </summary>
    private static FileStream SaveWorkbook(IWorkbook workbook, string filePath, ExportFormatEnum format)
    {
        using var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);
        switch (format)
        {
            case ExportFormatEnum.Xlsx:
                workbook.SaveAs(fileStream);
                break;
            case ExportFormatEnum.Csv:
                workbook.SaveAs(fileStream, CSV_SEPARATOR); // Use the specified separator for CSV
                break;
            default:
                throw new NotImplementedException($"Unexpected format '{format}'");
        }

        return fileStream;
    }

}
