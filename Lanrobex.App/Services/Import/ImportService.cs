/*
 * Imports clients, their dogs and their memberships from the first worksheet of a CSV or
 * spreadsheet file, and can also generate a sample workbook. Each file-reading step reopens the
 * file through ExecuteInWorksheet. CanImportFileAsync checks the sheet's shape.
 * AssociateColumnsAsync links header cells to supported fields, first from saved preferences and
 * then by name distance, and SaveAssociatedColumnsAsync stores the links the user settles on.
 * PrepareImportAsync matches every row against existing database rows and sorts entities into
 * create, update, ignore and delete sets. ImportAsync then writes the sets chosen in ImportOptions
 * inside one SQLite transaction.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Dog;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.Exceptions;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Client;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.DummyData;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.Domain.Helpers;
using Lanrobex.Domain.Sorts.Client;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IRange = Syncfusion.XlsIO.IRange;
using Preferences = Microsoft.Maui.Storage.Preferences;

namespace Lanrobex.App.Services.Import
{
    /// <summary>
    /// Holds no instance fields. Each call resolves its services from IoC and opens the file anew,
    /// so calls share state only through Preferences and the PrepareImportResult the caller passes
    /// back into ImportAsync.
    /// </summary>
    public class ImportService : IImportService
    {
        /// <summary>
        /// Number of numbered dog column groups BuildSupportedColumns adds, each with 19 fields. A
        /// row can therefore carry at most five dogs. With MaxMembershipCount, the default
        /// supported list holds 19 + 5×19 + 4×5 = 134 columns.
        /// </summary>
        public const int MaxDogCount = 5;
        /// <summary>
        /// Number of numbered membership column groups, each with 5 fields, so a row can carry at
        /// most four memberships.
        /// </summary>
        public const int MaxMembershipCount = 4;

        /// <summary>
        /// Largest distance, as returned by LevenshteinHelper.Compute on normalised names, at which
        /// AutoAssociateColumnsWithNameMatching still links a file header to a supported column. A
        /// best remaining pair at 6 or more stays unlinked.
        /// </summary>
        public const int MaxDistanceThreshold = 5;

        /// <summary>
        /// Either of these content types, or a .csv extension, makes ExecuteInWorksheet open the
        /// file as delimited text instead of as a workbook.
        /// </summary>
        public const string CsvFileEnding_ShortName = "text/csv";
        public const string CsvFileEnding_LongName = "text/comma-separated-values";

        /// <summary>
        /// Separator passed to the workbook engine when opening CSV input, so fields are split on
        /// semicolons.
        /// </summary>
        public const string CsvSeparator = ";";

        /// <summary>
        /// Composite format for Preferences keys. {0} is the supported column's FullName after
        /// ToLowerNoAccent, so each supported column has at most one stored header value.
        /// </summary>
        public const string PreferenceKeyFieldFormat = "Import_{0}";

        /// <summary>
        /// Returns a new array on each call, mixing reverse-DNS type identifiers with MIME types.
        /// The two CSV entries reuse the constants that ExecuteInWorksheet tests.
        /// </summary>
        public string[] GetSupportedFileEndings()
        {
            return
            [
                "public.utf8-plain-text",
                "public.plain-text",
                "public.text",
                "public.composite-content",
                "com.adobe.pdf",
                "public.file-url",
                "application/xml",
                "text/xml",
                CsvFileEnding_ShortName,
                CsvFileEnding_LongName,
                "application/xlsx",
                "application/vnd.ms-excel",
                "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                "application/vnd.oasis.opendocument.spreadsheet",
                "com.microsoft.excel.xls",
                "org.openxmlformats.spreadsheetml.sheet"
            ];
        }

        /// <summary>
        /// A null file throws ArgumentNullException before the try block. Every later failure is
        /// logged at WARNING level and returned as a failed ImportResult instead of being thrown.
        /// </summary>
        public async Task<ImportResult> CanImportFileAsync(FileResult file)
        {
            ArgumentNullException.ThrowIfNull(file);

            try
            {
                return await ExecuteInWorksheet(file,
                    async worksheet =>
                    {
                        // Keeps the lambda async so it matches ExecuteInWorksheet's Task-returning
                        // delegate; nothing here is actually awaited.
                        await Task.CompletedTask;
                        // Only the first worksheet is checked. When the workbook holds more
                        // sheets, this warning is attached to any failure below, but the success
                        // result carries no warnings.
                        var warningMessage = worksheet.Workbook.Worksheets.Count > 1 ? Resources_Strings.Import_Error_ManyWorksheetWarning : null;

                        if (worksheet.Rows?.Length == 0)
                        {
                            // No rows
                            return ImportResult.Fail([Resources_Strings.Import_Error_NoRow], [warningMessage]);
                        }

                        // A single row means only the header line exists and there is no record to
                        // import. For example, a Length of 1 fails here and a Length of 2 passes.
                        if (worksheet.Rows?.Length <= 1)
                        {
                            // No records
                            return ImportResult.Fail([Resources_Strings.Import_Error_NotEnoughRows], [warningMessage]);
                        }

                        // The header row must have at least two cells; a sheet whose first row has
                        // one used cell fails however many rows it has.
                        if (worksheet.Rows[0].Cells?.Length <= 1)
                        {
                            // No columns
                            return ImportResult.Fail([Resources_Strings.Import_Error_NotEnoughColumns], [warningMessage]);
                        }

                        return ImportResult.Success();
                    });
            }
            catch (ImportResultException rex)
            {
                // ExecuteInWorksheet throws ImportResultException when the workbook has no
                // worksheet. The result it carries is logged and returned unchanged.
                await IoC.Resolve<ILoggerService>().ReportErrorAsync(rex, CrashCategoryEnum.WARNING);

                return rex.Result;
            }
            catch (Exception ex)
            {
                // Any other failure, such as an unreadable stream or a parsing error, collapses
                // into one generic processing error for the caller.
                await IoC.Resolve<ILoggerService>().ReportErrorAsync(ex, CrashCategoryEnum.WARNING);

                return ImportResult.Fail(Resources_Strings.Import_Error_ProcessingFileError);
            }
        }

        /// <summary>
        /// Unlike CanImportFileAsync, exceptions from opening the file or from validation propagate
        /// to the caller. The rules live in ImportValidationService, which is built fresh for each
        /// call on the open worksheet.
        /// </summary>
        public async Task<ImportResult> ValidateAssociatedColumnsAsync(FileResult file, List<AssociatedColumn> associatedColumns)
        {
            return await ExecuteInWorksheet(file,
                async worksheet =>
                {
                    var importValidationService = new ImportValidationService(worksheet, associatedColumns);

                    return await importValidationService.ValidateAssociatedColumnsAsync();
                });
        }

        /// <summary>
        /// Row label used in warning texts: the number from IRange.Row written as plain text.
        /// </summary>
        public static string AsRowName(int rowIndex)
        {
            return rowIndex.ToString();
        }

        /// <summary>
        /// Builds a two-sheet workbook. The first sheet holds sample rows from IDummyDataService
        /// with a comment on each header that has one; the second lists breed names. The workbook
        /// is saved into the MAUI cache directory and the full path is returned. FileMode.Create
        /// overwrites any earlier file of the same name.
        /// </summary>
        public async Task<string> GenerateDummyFileAsync()
        {
            var dummyDataService = IoC.Resolve<IDummyDataService>();

            using var excelEngine = new Syncfusion.XlsIO.ExcelEngine();

            // Sets the file format of workbooks created by this engine, so the saved file is an
            // Excel 2016 workbook.
            excelEngine.Excel.DefaultVersion = Syncfusion.XlsIO.ExcelVersion.Excel2016;
            // Creates the workbook with exactly two named sheets, so the Worksheets[0] and
            // Worksheets[1] lookups below are the data tab and the reference tab.
            var workbook = excelEngine.Excel.Workbooks.Create([Resources_Strings.Import_GeneratedFile_TabDataName, Resources_Strings.Import_GeneratedFile_TabReferenceName]);
            var worksheet = workbook.Worksheets[0];
            var worksheetReferenceData = workbook.Worksheets[1];

            var dataTable = await dummyDataService.CreateDummyDataTableAsync();
            var columnNumber = 1;
            // Headers are written one column at a time so each can get its own comment and number
            // format. columnNumber is 1-based like Range, while Columns is indexed from 0, hence
            // columnNumber - 1.
            foreach (DataColumn column in dataTable.Columns)
            {
                worksheet.ImportDataColumn(column, true, 1, columnNumber);
                var comment = await dummyDataService.GetColumnCommentAsync(column.ColumnName);
                AddColumnCommentIfRequired(worksheet.Range[1, columnNumber], comment);
                if (column.DataType == typeof(string))
                {
                    // '@' is the Excel text format. String sample columns therefore keep cell
                    // contents as text, for example codes with leading zeros.
                    worksheet.Columns[columnNumber - 1].NumberFormat = "@";
                }
                else if (column.DataType == typeof(DateTime))
                {
                    // Date columns use the localised date format from resources, so sample dates
                    // display the way the importer's date reading is expected to see them.
                    worksheet.Columns[columnNumber - 1].NumberFormat = Resources_Strings.Generic_DateFormat;
                }

                columnNumber++;
            }

            // Writes all data rows without headers, starting at row 2, beneath the headers placed
            // by the loop.
            worksheet.ImportDataTable(dataTable, false, 2, 1);
            var referenceDataTable = await CreateReferenceDataTable();
            // The reference table is imported with its header in row 1 of the second sheet.
            worksheetReferenceData.ImportDataTable(referenceDataTable, true, 1, 1);

            var fileName = Resources_Strings.Import_GeneratedFileName;
            var tempPath = Path.Combine(FileSystem.CacheDirectory, fileName);
            // The stream is disposed when the method returns, after SaveAs and Close have run on
            // it.
            using var stream = new FileStream(tempPath, FileMode.Create, FileAccess.ReadWrite);
            workbook.SaveAs(stream);
            workbook.Close();

            return tempPath;
        }

        /// <summary>
        /// A null comment means the header gets no note. Otherwise an auto-sized comment box
        /// holding the text is attached to the header cell.
        /// </summary>
        private void AddColumnCommentIfRequired(Syncfusion.XlsIO.IRange columnTitleCell, string comment)
        {
            if (comment == null) return;

            var commentShape = columnTitleCell.AddComment();
            commentShape.AutoSize = true;
            commentShape.Text = comment;
        }

        /// <summary>
        /// Builds a one-column table of breed names. The names and their sort order use NameFr when
        /// Resources_Strings.CultureName is "fr" and NameEn otherwise, so a French interface lists
        /// the French names in ascending order.
        /// </summary>
        private async Task<DataTable> CreateReferenceDataTable()
        {
            var dataTable = new DataTable();

            dataTable.Columns.Add(Resources_Strings.Import_ReferenceData_Breeds, typeof(string));
            
            var allBreeds = await IoC.Resolve<IReferenceDataService>().GetAllBreedsAsync();
            foreach (var breedEntity in allBreeds.OrderBy(breedEntity => Resources_Strings.CultureName == "fr" ? breedEntity.NameFr : breedEntity.NameEn))
            {
                var row = dataTable.NewRow();

                row[Resources_Strings.Import_ReferenceData_Breeds] = Resources_Strings.CultureName == "fr" ? breedEntity.NameFr : breedEntity.NameEn;

                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// Reads the header row and proposes a file column for each supported column. The result
        /// keeps every file column, for the selection screen, alongside the proposed associations.
        /// </summary>
        public async Task<AssociatedColumnsResult> AssociateColumnsAsync(FileResult file)
        {
            var associatedColumns = new AssociatedColumnsResult();

            return await ExecuteInWorksheet(file,
                worksheet =>
                {
                    // Read all columns
                    var supportedColumns = BuildSupportedColumns(MaxDogCount, MaxMembershipCount);

                    // The supported list is always built with the class maximums, so the proposal
                    // offers 5 dog groups and 4 membership groups whatever the file contains.
                    var fileColumns = ReadFileColumns(worksheet);
                    associatedColumns.AllFileColumns = fileColumns;

                    // Automatic match by data saved
                    associatedColumns.AssociatedColumns = AutoAssociateColumns(associatedColumns.AllFileColumns, supportedColumns);

                    return Task.FromResult(associatedColumns);
                });
        }

        /// <summary>
        /// Runs in two passes. Saved preferences come first, and only the file and supported
        /// columns they leave free go through name matching, so a remembered link is never replaced
        /// by a closer name. The merged list is sorted by each supported column's position in
        /// supportedColumns.
        /// </summary>
        private List<AssociatedColumn> AutoAssociateColumns(List<FileColumn> fileColumns, List<SupportedColumn> supportedColumns)
        {
            // Associate by preferences
            var associatedColumnsFromPreferences = AutoAssociateColumnsFromPreferences(fileColumns, supportedColumns);

            // Associate by nearest match
            var fileColumnsNotFound = fileColumns.Where(fileColumn => !associatedColumnsFromPreferences.Exists(o => o.FileColumn == fileColumn)).ToList();
            var supportedColumnsNotFound = supportedColumns.Where(supportedColumn => !associatedColumnsFromPreferences.Exists(o => o.SupportedColumn == supportedColumn)).ToList();
            // Name matching returns an entry for every supported column it receives, with a null
            // FileColumn for unmatched ones. The merged list therefore holds one entry per
            // supported column.
            var associatedColumnsFromMatchingNames = AutoAssociateColumnsWithNameMatching(fileColumnsNotFound, supportedColumnsNotFound);

            // Sort by the order of the supported columns
            associatedColumnsFromPreferences.AddRange(associatedColumnsFromMatchingNames);
            return associatedColumnsFromPreferences
                .OrderBy(associatedColumn => supportedColumns.IndexOf(associatedColumn.SupportedColumn))
                .ToList();
        }

        /// <summary>
        /// A stored preference value is a normalised header text. This file's headers are
        /// normalised the same way and indexed, keeping the first file column when two headers
        /// normalise to the same text; blank headers are skipped. A supported column is linked only
        /// when its stored value is among this file's headers.
        /// </summary>
        private static List<AssociatedColumn> AutoAssociateColumnsFromPreferences(List<FileColumn> fileColumns, List<SupportedColumn> supportedColumns)
        {
            var preferencesMap = new Dictionary<string, FileColumn>();
            foreach (var fileColumn in fileColumns)
            {
                var preferenceValue = GetPreferenceValue(fileColumn);
                if (string.IsNullOrWhiteSpace(preferenceValue)) continue;

                if (!preferencesMap.ContainsKey(preferenceValue))
                {
                    preferencesMap.Add(preferenceValue, fileColumn);
                }
            }

            var associatedColumns = new List<AssociatedColumn>();
            foreach (var supportedColumn in supportedColumns)
            {
                var preferenceKey = GetPreferenceKey(supportedColumn);

                if (Preferences.ContainsKey(preferenceKey))
                {
                    var value = Preferences.Get(preferenceKey, null);
                    if (preferencesMap.ContainsKey(value))
                    {
                        associatedColumns.Add(new AssociatedColumn
                        {
                            SupportedColumn = supportedColumn,
                            FileColumn = preferencesMap[value]
                        });
                    }
                }
            }

            return associatedColumns;
        }

        /// <summary>
        /// Pairs remaining file columns with remaining supported columns by the distance between
        /// their normalised names. Every supported column passed in comes back, with FileColumn set
        /// only when a pair at or below MaxDistanceThreshold was found.
        /// </summary>
        private static List<AssociatedColumn> AutoAssociateColumnsWithNameMatching(List<FileColumn> fileColumns, List<SupportedColumn> supportedColumns)
        {
            // No supported column left to link, so there is nothing to propose.
            if (supportedColumns?.Count == 0)
            {
                return [];
            }

            // No file column left, so every supported column is returned unlinked and still
            // appears in the proposal.
            if (fileColumns?.Count == 0)
            {
                return supportedColumns.Select(supportedColumn =>
                    new AssociatedColumn
                    {
                        FileColumn = null,
                        SupportedColumn = supportedColumn
                    }).ToList();
            }

            // Builds a distance matrix. It has one DataColumn per supported column, named by its
            // normalised FullName, and one DataRow per file column holding the integer distance
            // from that file column's normalised header to each column name. The two dictionaries
            // map matrix rows and columns back to the objects they stand for.
            var dataTable = new DataTable();

            var fileColumnsDico = new Dictionary<DataRow, FileColumn>();
            var associatedColumnsDico = new Dictionary<DataColumn, AssociatedColumn>();

            // Build a matrix of distances
            supportedColumns.ForEach(supportedColumn =>
            {
                var column = new DataColumn(supportedColumn.FullName.ToLowerNoAccent(), typeof(int));
                dataTable.Columns.Add(column);

                // Each supported column starts unlinked; the greedy loop below fills in FileColumn
                // on this same object.
                associatedColumnsDico.Add(column, new AssociatedColumn { SupportedColumn = supportedColumn, FileColumn = null });
            });
            fileColumns.ForEach(fileColumn =>
            {
                var dataRow = dataTable.NewRow();

                var columnName = fileColumn.Name.ToLowerNoAccent();
                foreach (DataColumn column in dataTable.Columns)
                {
                    // Both sides are normalised with ToLowerNoAccent first, so case and accent
                    // differences do not add to the distance.
                    var distance = LevenshteinHelper.Compute(column.ColumnName, columnName);
                    dataRow[column] = distance;
                }

                dataTable.Rows.Add(dataRow);

                fileColumnsDico.Add(dataRow, fileColumn);
            });

            // Find the nearest in matrix of distances
            var lastMinDistance = 0;
            // Greedy pairing. Each pass takes the smallest distance left anywhere in the matrix,
            // as FindMinDistance reports it, links that pair, and removes its row and column so
            // neither is used again. The initial 0 guarantees at least one pass. For example, if
            // successive minima are 1, then 3, then 7, two pairs are linked and the pass at 7 ends
            // the loop.
            while (dataTable.Rows.Count > 0 && dataTable.Columns.Count > 0 && lastMinDistance <= MaxDistanceThreshold)
            {
                var (minDistance, minRow, minColumn) = LevenshteinHelper.FindMinDistance(dataTable);

                // When the minimum is above the threshold, nothing is linked and lastMinDistance
                // then ends the loop. The loop also stops when rows or columns run out, for
                // example when the file has fewer headers than there are supported columns.
                if (minDistance <= MaxDistanceThreshold)
                {
                    associatedColumnsDico[minColumn].FileColumn = fileColumnsDico[minRow];

                    dataTable.Rows.Remove(minRow);
                    dataTable.Columns.Remove(minColumn);
                }

                lastMinDistance = minDistance;
            }

            // Includes the supported columns that stayed unlinked, each with a null FileColumn.
            return associatedColumnsDico.Values.ToList();
        }

        private static List<FileColumn> ReadFileColumns(Syncfusion.XlsIO.IWorksheet worksheet)
        {
            // Each cell of the first row becomes a FileColumn holding the cell's sheet column
            // number and its displayed text, not its raw value.
            return worksheet.Rows[0].Cells.Select(cell => new FileColumn() { Index = cell.Column, Name = cell.DisplayText }).ToList();
        }

        /// <summary>
        /// Order matters: AutoAssociateColumns sorts proposals by position in this list, so client
        /// fields come first, then each dog group, then each membership group. Client entries use
        /// constructors without a category argument, and PrepareImportAsync selects client columns
        /// by a null CategoryName.
        /// </summary>
        public static List<SupportedColumn> BuildSupportedColumns(int maxDogCount, int maxMembershipCount)
        {
            var supportedColumns = new List<SupportedColumn>()
            {
                 { new (Resources_Strings.FieldLabel_Clients_LastName, true, false) },
                 { new (Resources_Strings.FieldLabel_Clients_FirstName, true, false) },
                 { new (Resources_Strings.FieldLabel_Clients_Civility, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_ExternalId, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_BirthDate, typeof(DateTime), false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Phone1, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Phone2, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_ContactComment, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Email, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Address1, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Address2, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_Address3, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_ZipCode, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_City, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_AddressComplement, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_AddressComment, false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_RegistrationDate, typeof(DateTime), false, true) },
                 { new (Resources_Strings.FieldLabel_Clients_PrivateComment, false, true) },
                 { new (Resources_Strings.FieldLabel_Archived, typeof(bool), false, false) },
            };

            // Adds the same 19 dog fields for each group. The group's category is the dog label
            // followed by the 1-based index, so with maxDogCount 5 this loop adds 95 columns that
            // FileExplorerService can handle group by group.
            for (var i = 1; i <= maxDogCount; i++)
            {
                var dogIndex = $"{Resources_Strings.Generic_Dog} {i}";

                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Name, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_BirthDate, dogIndex, typeof(DateTime), false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Gender, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_IsNeutered, dogIndex, typeof(bool), false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Breed, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_BreedSecondary, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_GeneralComment, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_VaccineChecked, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_LicenseChecked, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_VeterinaryName, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Fearful, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_AggressiveConspecific, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_AggressiveHuman, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Reactive, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_WorkWithMuzzle, dogIndex, typeof(bool), false, false));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_BehaviorComment, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_Origin, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Dogs_CurrentDogLevel, dogIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Archived, dogIndex, typeof(bool), false, false));
            }

            // Each membership group adds 5 fields under a category made of the membership label
            // and the 1-based index, so with maxMembershipCount 4 the loop adds 20 columns.
            for (var i = 1; i <= maxMembershipCount; i++)
            {
                var membershipIndex = $"{Resources_Strings.Generic_Membership} {i}";

                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Memberships_Name, membershipIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Memberships_ImportReference, membershipIndex, false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Memberships_StartDate, membershipIndex, typeof(DateTime), false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Memberships_EndDate, membershipIndex, typeof(DateTime), false, true));
                supportedColumns.Add(new SupportedColumn(Resources_Strings.FieldLabel_Memberships_Activities, membershipIndex, false, true));
            }

            return supportedColumns;
        }

        /// <summary>
        /// Opens the file, passes its first worksheet to action and returns action's result. The
        /// CSV path is chosen by either content-type constant or by a .csv extension in any letter
        /// case; anything else is read as a workbook. The stream and engine are disposed only after
        /// the awaited action finishes, so action must complete all its worksheet work before
        /// returning.
        /// </summary>
        private static async Task<T> ExecuteInWorksheet<T>(FileResult file, Func<Syncfusion.XlsIO.IWorksheet, Task<T>> action)
        {
            var isCsv = file.ContentType is CsvFileEnding_ShortName or CsvFileEnding_LongName || Path.GetExtension(file.FileName)?.ToLower() == ".csv";
            using var fileStream = await file.OpenReadAsync();

            using var excelEngine = new Syncfusion.XlsIO.ExcelEngine();

            var application = excelEngine.Excel;
            application.UseFastRecordParsing = true;
            Syncfusion.XlsIO.IWorkbook workbook;
            if (isCsv)
            {
                // CSV file
                workbook = application.Workbooks.Open(fileStream, CsvSeparator);
            }
            else
            {
                // Excel file
                workbook = application.Workbooks.Open(fileStream);
            }

            // The worksheet check is inside the try block so the workbook is closed even when the
            // no-worksheet failure is thrown.
            try
            {
                if (workbook?.Worksheets?.Count == 0)
                {
                    // Callers that catch ImportResultException, such as CanImportFileAsync, turn
                    // this into a returned failure; the other callers let it propagate.
                    throw new ImportResultException(ImportResult.Fail(Resources_Strings.Import_Error_NoWorksheet));
                }

                var worksheet = workbook.Worksheets[0];

                return await action.Invoke(worksheet);
            }
            finally
            {
                // Closing in finally releases the workbook whether action succeeds or throws.
                workbook.Close();
            }
        }

        /// <summary>
        /// Saves the user's choice for each supported column. A linked column stores its normalised
        /// header under the column's key, replacing any older value. An unlinked column clears its
        /// key only when the stored header appears in the current file; a stored header absent from
        /// this file is kept for later files. Runs synchronously despite returning a Task.
        /// </summary>
        public Task SaveAssociatedColumnsAsync(List<AssociatedColumn> associatedColumns, IEnumerable<FileColumn> allFileColumns)
        {
            foreach (var associatedColumn in associatedColumns)
            {
                var preferenceKey = GetPreferenceKey(associatedColumn.SupportedColumn);
                
                if (associatedColumn.FileColumn != null)
                {
                    // Save or update association in pref file columns
                    Preferences.Set(preferenceKey, GetPreferenceValue(associatedColumn.FileColumn));
                }
                else if (Preferences.ContainsKey(preferenceKey))
                {
                    // For example, if the key holds "tel" and the current file has a "Tel" header
                    // the user left unlinked, the key is removed. If the file has no such header,
                    // the key stays.
                    var currentValue = Preferences.Get(preferenceKey, null);
                    // If the association is not found in allFileColumns, it is kept in the preferences
                    // for future file where it could be found
                    if (allFileColumns.Any(fileColumn => (fileColumn.Name ?? "").ToLowerNoAccent() == currentValue))
                    {
                        // remove association if fileColumn is empty
                        Preferences.Remove(preferenceKey);
                    }
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null header name is stored as the normalised empty string, which
        /// AutoAssociateColumnsFromPreferences never uses as a match because it skips blank values.
        /// </summary>
        private static string GetPreferenceValue(FileColumn fileColumn)
        {
            return (fileColumn.Name ?? "").ToLowerNoAccent();
        }

        /// <summary>
        /// Both the saving and the reading of associations go through this key builder, so a
        /// supported column's FullName must stay stable for remembered links to be found.
        /// </summary>
        private static string GetPreferenceKey(SupportedColumn supportedColumn)
        {
            return string.Format(PreferenceKeyFieldFormat, supportedColumn.FullName.ToLowerNoAccent());
        }

        /// <summary>
        /// Writes nothing to the database. It loads existing non-deleted data once, passes each
        /// data row through TryReadClient, TryReadDogsAsync and TryReadMembershipsAsync, and
        /// collects the outcomes in a PrepareImportResult. Entities matched to existing rows are
        /// the loaded instances, changed in memory, and ImportAsync writes them later.
        /// </summary>
        public async Task<PrepareImportResult> PrepareImportAsync(FileResult file, List<AssociatedColumn> associatedColumns)
        {
            return await ExecuteInWorksheet(file,
                async worksheet =>
                {

                    // fileReaderService reads typed cell values and drives the row loop.
                    // fileExplorerService works from associatedColumns alone to tell which dog and
                    // membership categories are linked and whether a row has data in one of them.
                    var fileReaderService = new FileReaderService(worksheet);
                    var fileExplorerService = new FileExplorerService(associatedColumns);
                    var prepareImportResult = new PrepareImportResult();

                    // Get all DB data
                    var clientService = IoC.Resolve<IClientService>();
                    var dogService = IoC.Resolve<IDogService>();
                    var accountService = IoC.Resolve<IAccountService>();
                    var membershipService = IoC.Resolve<IMembershipService>();

                    // The saved organisation supplies the Id for new clients, the country code
                    // used to normalise phone numbers, and the organisation used for looking up
                    // default activities.
                    var organisation = await accountService.GetSavedAccountOrganisationAsync();

                    // Loaded once before the loop, so rows are matched only against the database
                    // state at that point. Clients created by earlier rows are not in this list,
                    // so two rows naming the same new client both produce new clients.
                    var allClients = await clientService.GetAllAsync(new ClientFilter { IncludeDeleted = false }, ClientSortEnum.LastNameFirstName); 
                    var allDogs = await dogService.GetAllAsync(new DogFilter {IncludeDeleted = false});
                    var allMemberships = await membershipService.GetAllAsync(new MembershipFilter { IncludeDeleted = false});

                    // ImportValidationService
                    var importValidationService = new ImportValidationService(worksheet, associatedColumns);

                    // These three lists collect per-row facts for the summary warnings built after
                    // the loop.
                    var newClientsWithoutDogs = new List<ImportClientInfo>();
                    var newClientsWithoutMemberships = new List<ImportClientInfo>();
                    var membershipsUsingDefaultActivities = new List<ImportMembershipInfo>();

                    await fileReaderService.ForeachRowAsync(async row =>
                    {
                        //
                        // Client
                        //
                        var clientResult = TryReadClient(row, fileReaderService, allClients, organisation, associatedColumns.Where(c => c.SupportedColumn.CategoryName == null && c.FileColumn != null));
                        // Only client-category columns with a linked file column are passed in, so
                        // optional client fields the user left unlinked are never read or
                        // overwritten.
                        prepareImportResult.AddClientResult(clientResult);

                        // A client ignored as a duplicate skips its dogs and memberships, since
                        // they need a resolved owner.
                        if (!clientResult.Success)
                        {
                            // Continue -> do not care about its dog, its memberships
                            return false;
                        }

                        //
                        // Dogs
                        //
                        var dogResults = await TryReadDogsAsync(row, fileReaderService, fileExplorerService, allDogs, clientResult.Client);
                        // Whether the client is new is passed along so the result can place the
                        // dogs into its create or update sets.
                        prepareImportResult.AddDogResults(dogResults, clientResult.IsNewClient);

                        // Only a non-null Dog counts, so a new client whose dog groups are empty
                        // in this row triggers the warning.
                        if (clientResult.IsNewClient && dogResults.Any(dogResult => dogResult.Dog != null) == false)
                        {
                            // New client without dog => add warning
                            newClientsWithoutDogs.Add(new ImportClientInfo(AsRowName(row.Row), clientResult.Client.FirstName, clientResult.Client.LastName));
                        }

                        //
                        // Memberships
                        //
                        var membershipResults = await TryReadMembershipsAsync(row, fileReaderService, fileExplorerService, allMemberships, clientResult.Client);
                        // Memberships that fell back to the organisation's default activities are
                        // gathered for one summary warning instead of one per row.
                        var membershipInfosUsingDefaultActivities = membershipResults.Where(membershipResult => membershipResult.Infos.UsesDefaultActivities).Select(membershipResult => membershipResult.Infos);
                        membershipsUsingDefaultActivities.AddRange(membershipInfosUsingDefaultActivities);

                        prepareImportResult.AddMembershipResults(membershipResults, clientResult.IsNewClient);



                        if (clientResult.IsNewClient && membershipResults.Any(membershipResult => membershipResult.Membership != null) == false)
                        {
                            // New client without membership => add warning
                            newClientsWithoutMemberships.Add(new ImportClientInfo(AsRowName(row.Row), clientResult.Client.FirstName, clientResult.Client.LastName));
                        }

                        return false;
                    });

                    // Each builder may return null, and only non-null warnings are added. The
                    // default activity names are fetched through a delegate, so the lookup runs
                    // only if the builder calls it.
                    prepareImportResult.ErrorWarnings.AddIfNotNull(await importValidationService.BuildDefaultActivitiesWarningAsync(membershipsUsingDefaultActivities,  async () => await fileReaderService.GetDefaultMembershipActivityNamesAsync(organisation.Id)));
                    prepareImportResult.ErrorWarnings.AddIfNotNull(await importValidationService.BuildNoDogForNewClientWarning(newClientsWithoutDogs, prepareImportResult.CreateClients.Count));
                    prepareImportResult.ErrorWarnings.AddIfNotNull(await importValidationService.BuildNoMembershipForNewClientWarning(newClientsWithoutMemberships, prepareImportResult.CreateClients.Count));

                    // All clients, that are not in prepareImportResult.UpdateClients and not prepareImportResult.IgnoredClients, will be removed
                    prepareImportResult.DeleteClients = allClients.Where(anyClient => 
                                                                            prepareImportResult.UpdateClients.Any(clientToUpdate => clientToUpdate.Id == anyClient.Id) == false &&
                                                                            prepareImportResult.IgnoredClients.Any(ignoredClient => ignoredClient.Id == anyClient.Id) == false).ToList();
                    // All dogs, that are not in prepareImportResult.UpdateDogs and not prepareImportResult.IgnoredDogs, will also be removed
                    prepareImportResult.DeleteDogs = allDogs.Where(anyDog =>
                                                                            prepareImportResult.UpdateDogs.Any(dogToUpdate => dogToUpdate.Id == anyDog.Id) == false &&
                                                                            prepareImportResult.IgnoredDogs.Any(ignoredDog => ignoredDog.Id == anyDog.Id) == false &&
                                                                            prepareImportResult.IgnoredClients.Any(ignoredClient => ignoredClient.Id == anyDog.ClientIdOwner) == false).ToList();

                    // DeleteClients holds every loaded client that is neither updated nor ignored.
                    // DeleteDogs holds every loaded dog that is neither updated nor ignored and
                    // whose owner is not ignored. For example, an existing client missing from the
                    // file and that client's dogs both end up in these sets.
                    return prepareImportResult;
                });
        }

        // ReSharper disable once MemberCanBeMadeStatic.Local
        private async Task<List<PrepareImportMembershipResult>> TryReadMembershipsAsync(IRange row, FileReaderService fileReaderService, FileExplorerService fileExplorerService, List<MembershipEntity> allMemberships, ClientEntity client)
        {
            // One result per membership category that is linked and holds data in this row; empty
            // groups produce no result.
            var results = new List<PrepareImportMembershipResult>();

            foreach (var membershipCategoryName in fileExplorerService.AssociatedOptionalMembershipCategoryNames)
            {
                if (fileExplorerService.CategoryContainsData(row, membershipCategoryName))
                {
                    var associatedColumnsWithFile = fileExplorerService.GetUsedAssociatedColumnsByCategory(membershipCategoryName);
                    var result = await TryReadMembershipAsync(row, fileReaderService, associatedColumnsWithFile, allMemberships, client);
                    results.Add(result);
                }
            }

            return results;
        }

        /// <summary>
        /// Matches within this client by import reference when the row has one, and by name
        /// otherwise. More than one match ignores the membership with a warning. A reference that
        /// matches nothing also ignores it with a warning instead of creating one, whereas an
        /// unmatched name creates a new membership.
        /// </summary>
        private async Task<PrepareImportMembershipResult> TryReadMembershipAsync(IRange row, FileReaderService fileReaderService, IEnumerable<AssociatedColumn> categoryAssociatedColumnsWithFile, List<MembershipEntity> allMemberships, ClientEntity client)
        {
            // First throws InvalidOperationException if the membership name column is not among
            // this category's used columns, so each membership group needs a linked name column.
            var membershipNameColumn = categoryAssociatedColumnsWithFile.First(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_Name);
            var name = FileReaderService.GetDisplayText(row, membershipNameColumn.FileColumn);
            var rowName = AsRowName(row.Row);

            var membershipImportReferenceColumn = categoryAssociatedColumnsWithFile.FirstOrDefault(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_ImportReference);
            // The reference column is optional; when it is unlinked, importReference stays null
            // and matching falls back to the name.
            var importReference = membershipImportReferenceColumn == null ? null : FileReaderService.GetDisplayText(row, membershipImportReferenceColumn.FileColumn);

            var matchedMemberships = FindMatchingMemberships(allMemberships, name, importReference, client.Id);
            if (matchedMemberships.Count > 1)
            {
                var errorWarning = ErrorWarning.Warning(string.Format(Resources_Strings.Import_Warning_MembershipIgnored_Duplicates, name, rowName, matchedMemberships.Count, name));
                return new PrepareImportMembershipResult(false, errorWarning, null, new ImportMembershipInfo(false, false, rowName, null), null, matchedMemberships);

            }

            if (matchedMemberships.Count == 0 && !string.IsNullOrEmpty(importReference))
            {
                var errorWarning = ErrorWarning.Warning(string.Format(Resources_Strings.Import_Warning_MembershipIgnored_ImportReferenceNotFound, name, AsRowName(row.Row), importReference, Resources_Strings.FieldLabel_Memberships_ImportReference));
                return new PrepareImportMembershipResult(false, errorWarning, null, new ImportMembershipInfo(false, false, rowName, null), null, matchedMemberships);

            }

            // A new membership gets a fresh Guid and HasPendingInsert. Its other fields are filled
            // in by the two readers below.
            var isNewMembership = matchedMemberships.Count == 0;
            MembershipEntity membership;
            if (isNewMembership)
            {
                var membershipId = Guid.NewGuid();
                membership = new MembershipEntity
                {
                    Id = membershipId,
                    Name = name,
                    ClientId = client.Id,
                    CreationDate = DateTimeOffset.UtcNow,
                    HasPendingInsert = true,
                    HasPendingUpdate = false,
                    IsDeleted = false,
                    IsEnabled = true
                };
            }
            else
            {
                membership = matchedMemberships[0];
            }

            var membershipActivityColumn = categoryAssociatedColumnsWithFile.FirstOrDefault(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_Activities);
            // Activities are resolved before the fields are read. Both use the same entity, whose
            // Id keys the membership activities.
            var (membershipActivities, areDefaultMembershipActivities) = await ReadMembershipActivitiesAsync(membership, isNewMembership, row, fileReaderService, membershipActivityColumn?.FileColumn, client.OrganisationId);

            // This may also rename an existing membership when it was matched by reference and the
            // file gives a different name.
            await ReadMembershipAsync(membership, row, client, fileReaderService, categoryAssociatedColumnsWithFile);

            // UsesDefaultActivities on this info feeds the summary warning gathered in
            // PrepareImportAsync.
            var membershipInfo = new ImportMembershipInfo(isNewMembership, areDefaultMembershipActivities, rowName, membership.Name);

            return new PrepareImportMembershipResult(true, null, membership, membershipInfo, membershipActivities, null);
        }

        /// <summary>
        /// Both sides are compared after ToLowerNoAccent. When a reference is given, the name is
        /// ignored and the membership's Id, converted by ToImportId, must equal the reference, so a
        /// renamed membership is still found by its reference.
        /// </summary>
        private List<MembershipEntity> FindMatchingMemberships(List<MembershipEntity> allMemberships, string name, string importReference, Guid clientId)
        {
            if (string.IsNullOrEmpty(importReference))
            {
                return allMemberships.Where(anyMembership => anyMembership.ClientId == clientId && anyMembership.Name.ToLowerNoAccent() == name.ToLowerNoAccent()).ToList();
            }

            return allMemberships.Where(anyMembership => anyMembership.ClientId == clientId && anyMembership.Id.ToImportId().ToLowerNoAccent() == importReference.ToLowerNoAccent()).ToList();
        }

        // ReSharper disable once UnusedParameter.Local
        private async Task ReadMembershipAsync(MembershipEntity membership, IRange row, ClientEntity client, FileReaderService fileReaderService, IEnumerable<AssociatedColumn> categoryAssociatedColumnsWithFile)
        {
            await Task.CompletedTask;

            ArgumentNullException.ThrowIfNull(membership);

            var hasMembershipBeenChanged = false;

            foreach (var column in categoryAssociatedColumnsWithFile)
            {
                var fieldLabel = column.SupportedColumn.FieldLabel;
                var fileColumn = column.FileColumn;

                if (fieldLabel == Resources_Strings.FieldLabel_Memberships_Activities) continue; // See  ReadMembershipActivitiesAsync
                if (fieldLabel == Resources_Strings.FieldLabel_Memberships_Message) continue;
                if (fieldLabel == Resources_Strings.FieldLabel_Memberships_ImportReference) continue; // Already readen

                if (fieldLabel == Resources_Strings.FieldLabel_Memberships_Name)
                {
                    // An empty name cell keeps the current name instead of blanking it.
                    hasMembershipBeenChanged |= PropertyHelper.SetPropertyValue(membership.Name, FileReaderService.GetDisplayText(row, fileColumn) ?? membership.Name, value => membership.Name = value);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Memberships_StartDate)
                {
                    // Only the date part is kept, and a missing value keeps the existing
                    // StartDate.
                    hasMembershipBeenChanged |= PropertyHelper.SetPropertyValue(membership.StartDate,
                        FileReaderService.GetDateTime(row, fileColumn)?.Date ?? membership.StartDate,
                        value => membership.StartDate = value);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Memberships_EndDate)
                {
                    // Unlike StartDate, there is no fallback here: when GetDateTime yields null,
                    // EndDate becomes null.
                    hasMembershipBeenChanged |= PropertyHelper.SetPropertyValue(membership.EndDate, FileReaderService.GetDateTime(row, fileColumn)?.Date, value => membership.EndDate = value);
                }
                else
                {
                    throw new NotImplementedException($"Unexpected fieldLabel '{fieldLabel}'");
                }
            }

            // A new membership can end up with both HasPendingInsert and HasPendingUpdate set.
            if (hasMembershipBeenChanged)
            {
                membership.HasPendingUpdate = true;
            }
        }

        /// <summary>
        /// Reads the activities from the row's activity column when one is linked, and otherwise
        /// uses the organisation's default activities and reports that through the returned flag.
        /// Throws ApplicationDataException when neither source yields any activity, quoting the
        /// organisation Id in hyphenated form.
        /// </summary>
        private async Task<(List<(MembershipActivityEntity MembershipActivity, ImportMembershipActivityInfo MembershipActivityInfo)> MembershipActivities, bool AreDefaultMembershipActivities)> ReadMembershipActivitiesAsync(MembershipEntity membership, bool isNewMembership, IRange row, FileReaderService fileReaderService, 
            FileColumn fileColumnActivity, Guid organisationId)
        {
            ImportMembershipActivities importActivities = null;

            // Read from row. Will not be null if provided by client
            if (fileColumnActivity != null)
            {
                importActivities = await fileReaderService.GetMembershipActivitiesAsync(row, fileColumnActivity, organisationId);
            }

            var usesDefaultActivities = false;
            // If no activities provided by client, default activities will be used
            if (importActivities == null)
            {
                importActivities = await fileReaderService.GetDefaultMembershipActivitiesAsync(organisationId);
                usesDefaultActivities = true;
            }

            // A linked column that yields a non-null set with no activities is not replaced by the
            // defaults; it fails here the same way a missing default set does.
            if (importActivities == null || importActivities.Activities.Count == 0)
            {
                throw new ApplicationDataException(string.Format(Resources_Strings.Import_Error_NoActivities, organisationId.ToString("D")));
            }

            // Transform ImportMembershipActivities to Membership Activities using the organisation data
            var rowName = AsRowName(row.Row);
            // The row label is passed down so each activity info can name its source row.
            return (await BuildMembershipActivitiesAsync(membership.Id, isNewMembership, importActivities, rowName), usesDefaultActivities);
        }

        /// <summary>
        /// Turns the imported activities into entities paired with import infos. An activity not
        /// yet on the membership is created with HasPendingInsert and InitialUnitCount from the
        /// file, and gets condition Always. An existing one whose remaining count differs gets
        /// IfUpdateUnitCountConfirmed. An existing one with the same count produces nothing.
        /// </summary>
        private async Task<List<(MembershipActivityEntity MembershipActivity, ImportMembershipActivityInfo MembershipActivityInfo)>> BuildMembershipActivitiesAsync(Guid membershipId, bool isNewMembership, ImportMembershipActivities importActivities, string rowName)
        {
            // Get activities for the organisation
            var membershipService = IoC.Resolve<IMembershipService>();

            // Get membership activities

            var dicoActivities = isNewMembership
                ? new Dictionary<Guid, MembershipActivityEntity>()
                : (await membershipService.GetAllMembershipActivitiesAsync(new MembershipActivityFilter { IncludeDeleted = false, MembershipId = membershipId })).ToDictionary(membershipActivity =>  membershipActivity.ActivityId);

            var membershipActivities = new List<(MembershipActivityEntity MembershipActivity, ImportMembershipActivityInfo MembershipActivityInfo)>();
            foreach (var importActivity in importActivities.Activities)
            {
                // Existing membership activities are keyed by ActivityId; for a new membership the
                // map is empty, so every activity is created. A found entity is the loaded
                // instance and is changed in place below.
                var found = dicoActivities.TryGetValue(importActivity.ActivityId, out var membershipActivity);
                var membershipActivityToUse = found
                    ? membershipActivity
                    : new MembershipActivityEntity
                    {
                        Id = Guid.NewGuid(),
                        MembershipId = membershipId,
                        HasPendingInsert = true,
                        ActivityId = importActivity.ActivityId,
                        CreationDate = DateTimeOffset.UtcNow,
                        InitialUnitCount = importActivity.UnitCount,
                        IsDeleted = false,
                        IsEnabled = true
                    };

                // For example, an existing activity with 3 units remaining and 5 in the file gets
                // IfUpdateUnitCountConfirmed. With 5 and 5 the condition is null, and an activity
                // that is absent gets Always.
                var importCondition = found
                        ? membershipActivityToUse.RemainingUnitCount != importActivity.UnitCount
                            ? ImportMembershipActivityConditionEnum.IfUpdateUnitCountConfirmed
                            : (ImportMembershipActivityConditionEnum?)null // membership activity is already imported, no change
                        : ImportMembershipActivityConditionEnum.Always;

                // A null condition leaves the entity untouched and out of the result.
                if (importCondition.HasValue)
                {
                    membershipActivityToUse.HasPendingUpdate = true;
                    // The remaining count is set on the loaded entity before the user has
                    // confirmed the change; ImportAsync writes only the pairs whose condition
                    // passes its confirmation filter.
                    membershipActivityToUse.RemainingUnitCount = importActivity.UnitCount;

                    membershipActivities.Add((membershipActivityToUse, new ImportMembershipActivityInfo(importCondition.Value, rowName)));
                }
            }

            return membershipActivities;
        }

        /// <summary>
        /// One result per dog category that is linked and holds data in this row; empty dog groups
        /// produce no result.
        /// </summary>
        private async Task<List<PrepareImportDogResult>> TryReadDogsAsync(IRange row, FileReaderService fileReaderService, 
            FileExplorerService fileExplorerService, List<DogEntity> allDogs, ClientEntity client)
        {
            var results = new List<PrepareImportDogResult>();
            foreach (var dogCategoryName in fileExplorerService.AssociatedOptionalDogCategoryNames)
            {
                if (fileExplorerService.CategoryContainsData(row, dogCategoryName))
                {
                    var categoryAssociatedColumnsWithFile = fileExplorerService.GetUsedAssociatedColumnsByCategory(dogCategoryName);
                    var result = await TryReadDogAsync(row, fileReaderService, categoryAssociatedColumnsWithFile, allDogs, client);
                    results.Add(result);
                }
            }

            return results;
        }

        /// <summary>
        /// Matches the dog among this client's dogs by normalised name and compatible birth date. A
        /// single match is updated and no match creates a new dog. Several matches ignore the dog
        /// with a warning, unless an exact birth date narrows them down to one.
        /// </summary>
        private async Task<PrepareImportDogResult> TryReadDogAsync(IRange row, FileReaderService fileReaderService, 
            IEnumerable<AssociatedColumn> categoryAssociatedColumnsWithFile, List<DogEntity> allDogs, ClientEntity client)
        {
            // First throws InvalidOperationException if the dog name column is not among this
            // category's used columns.
            var dogNameColumn = categoryAssociatedColumnsWithFile.First(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Name);
            var dogBirthDateColumn = categoryAssociatedColumnsWithFile.FirstOrDefault(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_BirthDate);

            var name = FileReaderService.GetDisplayText(row, dogNameColumn.FileColumn);
            var birthDate = dogBirthDateColumn == null ? (DateTime?)null : FileReaderService.GetDateTime(row, dogBirthDateColumn.FileColumn);

            // For example, if the client has one dog "Rex" born on a given date and another "Rex"
            // with no birth date, a row "rex" with that date first matches both, and the narrowing
            // below keeps only the dated one. A row with no date stays at two matches and is
            // ignored.
            var matchedDogs = FindMatchingDogs(allDogs, client.Id, name, birthDate);
            if (matchedDogs.Count > 1 && birthDate.HasValue)
            {
                // If there are duplicates, we may be able to use the birthdate to isolate a specific dog within this duplicate stream
                if (matchedDogs.Exists(a => a.BirthDate.HasValue && a.BirthDate.Value == birthDate.Value))
                {
                    matchedDogs = matchedDogs.Where(k => k.BirthDate.HasValue && k.BirthDate.Value == birthDate.Value).ToList();
                }
            }

            if (matchedDogs.Count > 1)
            {
                var errorWarning = ErrorWarning.Warning(string.Format(Resources_Strings.Import_Warning_DogIgnored_Duplicates, name, AsRowName(row.Row), matchedDogs.Count, name));
                return new PrepareImportDogResult(false, errorWarning, null, false, null, matchedDogs);

            }

            var isNewDog = matchedDogs.Count == 0;
            DogEntity dog;
            if (isNewDog)
            {
                var dogId = Guid.NewGuid();
                // A new dog inherits the owner's enabled state, so dogs of an archived new client
                // start out disabled.
                dog = new DogEntity
                {
                    Id = dogId,
                    Name = name,
                    BirthDate = birthDate,
                    ClientIdOwner = client.Id,
                    HasPendingInsert = true,
                    HasPendingUpdate = false,
                    IsDeleted = false,
                    IsEnabled = client.IsEnabled
                };
            }
            else
            {
                dog = matchedDogs[0];
            }

            var dogLevelColumn = categoryAssociatedColumnsWithFile.FirstOrDefault(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_CurrentDogLevel); 
            // The level is read before the other fields because, for a new dog, the default level
            // depends on the BirthDate already set on the entity.
            var newDogLevel = await ReadDogLevelAsync(dog, isNewDog, row, fileReaderService, dogLevelColumn?.FileColumn, client.OrganisationId);

            // Reads the remaining mapped fields into the same dog instance.
            await ReadDogAsync(dog, row, client, fileReaderService, categoryAssociatedColumnsWithFile);

            return new PrepareImportDogResult(true, null, dog, isNewDog, newDogLevel, null);
        }

        /// <summary>
        /// Name and owner must match. A birth date is compared only when both sides have one, so a
        /// missing date on either side still matches.
        /// </summary>
        private static List<DogEntity> FindMatchingDogs(List<DogEntity> allDogs, Guid clientId, string name, DateTime? birthDate)
        {
            return allDogs.Where(anyDog => anyDog.Name.ToLowerNoAccent() == name.ToLowerNoAccent() &&
                                           (!anyDog.BirthDate.HasValue || !birthDate.HasValue || anyDog.BirthDate.Value == birthDate.Value) &&
                                           anyDog.ClientIdOwner == clientId).ToList();
        }

        /// <summary>
        /// A new dog always gets a new DogLevelEntity, from the file's level or else the
        /// organisation's default for its birth date and today; if neither exists,
        /// ApplicationDataException is thrown. An existing dog gets one only when the file names a
        /// level different from its current level. In every other case the method returns null and
        /// the dog's level is left as it is.
        /// </summary>
        private async Task<DogLevelEntity> ReadDogLevelAsync(DogEntity dog, bool isNewDog, IRange row, FileReaderService fileReaderService, FileColumn fileColumnLevel, Guid organisationId)
        {
            LevelEntity level = null;
            // Read from row. Will not be null if provided by client
            if (fileColumnLevel != null)
            {
                level = await fileReaderService.GetLevelAsync(row, fileColumnLevel, organisationId);
            }

            if (isNewDog)
            {
                if (level == null)
                {
                    // If no level provided by client, default level will be used
                    level = await IoC.Resolve<IOrganisationDataService>().GetLevelByDefaultAsync(organisationId, dog.BirthDate, DateTime.Now);
                }

                // Without any level, a new dog cannot get its required level record, so the whole
                // preparation stops here.
                if (level == null)
                {
                    throw new ApplicationDataException(string.Format(Resources_Strings.Import_Error_NoDefaultLevel, organisationId.ToString("D")));
                }

                // The dog is pointed at the new level record straight away, so the dog and level
                // entities written by ImportAsync agree.
                var dogLevelId = Guid.NewGuid();
                dog.CurrentDogLevelId = dogLevelId;
                return new DogLevelEntity
                {
                    Id = dogLevelId,
                    DogId = dog.Id,
                    HasPendingInsert = true,
                    HasPendingUpdate = false,
                    LevelId = level.Id,
                    ObtainedDate = DateTime.Now,
                    IsDeleted = false,
                    IsEnabled = true
                };
            }

            // An existing dog with no level in the file keeps its current level.
            if (level == null)
            {
                return null;
            }

            // The current level record is compared by LevelId, so a file naming the same level as
            // now adds no history entry.
            var dogLevel = await IoC.Resolve<IDogService>().FindDogLevelAsync(dog.CurrentDogLevelId);
            if (dogLevel.LevelId != level.Id)
            {
                // Dog already exists but is given a new level
                // Create a new dog level (we keep track of former dog levels)
                var dogLevelId = Guid.NewGuid();
                dog.CurrentDogLevelId = dogLevelId;
                return new DogLevelEntity
                {
                    Id = dogLevelId,
                    DogId = dog.Id,
                    HasPendingInsert = true,
                    HasPendingUpdate = false,
                    LevelId = level.Id,
                    ObtainedDate = DateTime.Now,
                    IsDeleted = false,
                    IsEnabled = true
                };
            }

            return null;
        }

        /// <summary>
        /// Copies every remaining mapped dog field from the row into the entity. Name, birth date
        /// and level are read by the caller, and owner and logo labels are skipped. Any other
        /// unknown label throws NotImplementedException, so each new dog column needs a branch
        /// here.
        /// </summary>
        private async Task ReadDogAsync(DogEntity dog, IRange row, ClientEntity client, FileReaderService fileReaderService, IEnumerable<AssociatedColumn> categoryAssociatedColumnsWithFile)
        {
            if(dog == null)
            {
                throw new ArgumentNullException(nameof(dog));
            }

            foreach (var column in categoryAssociatedColumnsWithFile)
            {
                var fieldLabel = column.SupportedColumn.FieldLabel;
                var fileColumn = column.FileColumn;

                if (fieldLabel == Resources_Strings.FieldLabel_Dogs_BirthDate) continue; // Already readen
                if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Name) continue; // Already readen
                if (fieldLabel == Resources_Strings.FieldLabel_Dogs_ClientOwner) continue; // Already readen
                if (fieldLabel == Resources_Strings.FieldLabel_Dogs_OrganisationImageIdLogo) continue; // Read by async part
                if (fieldLabel == Resources_Strings.FieldLabel_Dogs_CurrentDogLevel) continue; // Already readen

                // Set for every handled column, even when the value is unchanged, so any dog with
                // at least one such column linked is flagged for update.
                dog.HasPendingUpdate = true;
                if (fieldLabel == Resources_Strings.FieldLabel_Archived)
                {
                    // An archived owner forces the dog to be disabled. Otherwise the dog is
                    // enabled unless the cell reads true, so an empty or false cell means not
                    // archived.
                    dog.IsEnabled = client.IsEnabled ? fileReaderService.GetBoolean(row, fileColumn) != true : false;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_AggressiveConspecific)
                {
                    // Boolean fields treat anything other than true, including an unreadable or
                    // empty cell, as false.
                    dog.AggressiveConspecific = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_AggressiveHuman)
                {
                    dog.AggressiveHuman = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Reactive)
                {
                    dog.Reactive = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_BehaviorComment)
                {
                    dog.BehaviorComment = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Breed)
                {
                    // When GetBreedAsync finds no breed, ?.Id gives null and the breed is cleared.
                    dog.BreedId = (await fileReaderService.GetBreedAsync(row, fileColumn))?.Id;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_BreedSecondary)
                {
                    dog.BreedIdSecondary = (await fileReaderService.GetBreedAsync(row, fileColumn))?.Id;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Fearful)
                {
                    dog.Fearful = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Gender)
                {
                    dog.GenderEnum = fileReaderService.GetGender(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_GeneralComment)
                {
                    dog.GeneralComment = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_IsNeutered)
                {
                    dog.IsNeutered = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_LicenseChecked)
                {
                    dog.LicenseChecked = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_Origin)
                {
                    dog.OriginEnum = fileReaderService.GetOrigin(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_VaccineChecked)
                {
                    dog.VaccineChecked = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_VeterinaryName)
                {
                    dog.VeterinaryName = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Dogs_WorkWithMuzzle)
                {
                    dog.WorkWithMuzzle = fileReaderService.GetBoolean(row, fileColumn) == true;
                }
                else
                {
                    throw new NotImplementedException($"Unexpected fieldLabel '{fieldLabel}'");
                }
            }
        }

        /// <summary>
        /// Matches the row's client among existing clients by normalised first and last name,
        /// comparing birth dates only when both sides have one. A single match is reused and no
        /// match creates a new client. Several matches return an ignored result carrying those
        /// clients, unless an exact birth date narrows them to one. Both name columns must be
        /// linked, or First throws InvalidOperationException.
        /// </summary>
        private PrepareImportClientResult TryReadClient(IRange row, FileReaderService fileReaderService, IEnumerable<ClientEntity> allClients, OrganisationEntity organisation, IEnumerable<AssociatedColumn> clientAssociatedColumnsWithFile)
        {
            var firstNameColumn = clientAssociatedColumnsWithFile.First(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_FirstName);
            var lastNameColumn = clientAssociatedColumnsWithFile.First(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_LastName);
            var birthDateColumn = clientAssociatedColumnsWithFile.FirstOrDefault(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_BirthDate);

            var clientFirstName = FileReaderService.GetDisplayText(row, firstNameColumn.FileColumn);
            var clientLastName = FileReaderService.GetDisplayText(row, lastNameColumn.FileColumn);
            var clientBirthDate = birthDateColumn == null ? (DateTime?) null : FileReaderService.GetDateTime(row, birthDateColumn.FileColumn);

            // For example, with existing clients "Jean Dupont" born on a given date and "Jean
            // Dupont" with no birth date, a row with that date matches both here and is narrowed
            // to the dated one below. A row without a date stays at two matches.
            List<ClientEntity> matchedEntities = allClients.Where(anyClient =>
                anyClient.FirstName.ToLowerNoAccent() == clientFirstName.ToLowerNoAccent() &&
                anyClient.LastName.ToLowerNoAccent() == clientLastName.ToLowerNoAccent() &&
                (anyClient.BirthDate != null && clientBirthDate != null ? anyClient.BirthDate == clientBirthDate : true)
                ).ToList();
            
            if(matchedEntities.Count > 1 && clientBirthDate.HasValue)
            {
                // If there are duplicates, we may be able to use the birthdate to isolate a specific client within this duplicate stream
                if(matchedEntities.Exists(client => client.BirthDate.HasValue && (client.BirthDate.Value == clientBirthDate.Value)))
                {
                    matchedEntities = matchedEntities.Where(client => client.BirthDate.HasValue && (client.BirthDate.Value == clientBirthDate.Value)).ToList();
                }
            }
            
            // The matched clients are kept in the result so PrepareImportAsync can exclude them,
            // and their dogs, from the delete sets.
            if (matchedEntities.Count > 1)
            {
                var errorWarning = ErrorWarning.Warning(string.Format(Resources_Strings.Import_Warning_ClientIgnored_Duplicates, AsRowName(row.Row), matchedEntities.Count, clientFirstName, clientLastName));
                return new PrepareImportClientResult(false, errorWarning, false, null, matchedEntities);
            }

            var isNewClient = matchedEntities.Count == 0;
            ClientEntity clientEntity;
            if (isNewClient)
            {
                var clientId = Guid.NewGuid();
                // A new client is enabled unless an Archived column says otherwise, and belongs to
                // the saved organisation.
                clientEntity = new ClientEntity
                {
                    Id = clientId,
                    FirstName = clientFirstName,
                    LastName = clientLastName,
                    BirthDate = clientBirthDate,
                    OrganisationId = organisation.Id,
                    HasPendingInsert = true,
                    HasPendingUpdate = false,
                    IsDeleted = false,
                    IsEnabled = true
                };
            }
            else
            {
                clientEntity = matchedEntities[0];
            }

            // ReadClient fills the optional fields on this same entity, whether it is new or
            // loaded.
            ReadClient(ref clientEntity, organisation, row, fileReaderService, clientAssociatedColumnsWithFile);

            return new PrepareImportClientResult(true, null, isNewClient, clientEntity, null);
        }

        /// <summary>
        /// Copies every remaining mapped client field from the row into the entity. Names, birth
        /// date and organisation are skipped. Any other unknown label throws
        /// NotImplementedException, so each new client column needs a branch here.
        /// </summary>
        private void ReadClient(ref ClientEntity client, OrganisationEntity organisation, IRange row, FileReaderService fileReaderService, IEnumerable<AssociatedColumn> clientAssociatedColumnsWithFile)
        {
            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            foreach (var column in clientAssociatedColumnsWithFile)
            {
                var fieldLabel = column.SupportedColumn.FieldLabel;
                var fileColumn = column.FileColumn;

                if (fieldLabel == Resources_Strings.FieldLabel_Clients_BirthDate) continue; // Readen above
                if (fieldLabel == Resources_Strings.FieldLabel_Clients_FirstName) continue; // Readen above
                if (fieldLabel == Resources_Strings.FieldLabel_Clients_LastName) continue; // Readen above
                if (fieldLabel == Resources_Strings.FieldLabel_Clients_Organisation) continue; // Used everywhere (contant)

                // Set for every handled column, even when nothing changes, so an existing client
                // with any optional column linked is flagged for update.
                client.HasPendingUpdate = true;
                if (fieldLabel == Resources_Strings.FieldLabel_Archived)
                {
                    // Enabled unless the cell reads true, so an empty or false archive cell keeps
                    // or restores the client as active.
                    client.IsEnabled = fileReaderService.GetBoolean(row, fileColumn) != true;
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Address1)
                {
                    client.Address1 = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Address2)
                {
                    client.Address2 = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Address3)
                {
                    client.Address3 = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_AddressComment)
                {
                    client.AddressComment = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_AddressComplement)
                {
                    client.AddressComplement = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_City)
                {
                    client.City = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Civility)
                {
                    client.CivilityEnum = fileReaderService.GetCivility(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_ContactComment)
                {
                    client.ContactComment = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Email)
                {
                    // The email goes through the reader's normaliser instead of being copied as
                    // displayed text.
                    client.Email = fileReaderService.GetEmailNormalized(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_ExternalId)
                {
                    client.ExternalId = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Phone1)
                {
                    // Phone numbers are normalised against the organisation's country code, so
                    // numbers written without an international prefix are read for that country.
                    client.Phone1 = fileReaderService.GetPhoneNormalized(row, fileColumn, organisation.IsoCountryCode);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_Phone2)
                {
                    client.Phone2 = fileReaderService.GetPhoneNormalized(row, fileColumn, organisation.IsoCountryCode);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_PrivateComment)
                {
                    client.PrivateComment = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_RegistrationDate)
                {
                    // May be set to null when the cell yields no date.
                    client.RegistrationDate = FileReaderService.GetDateTime(row, fileColumn);
                }
                else if (fieldLabel == Resources_Strings.FieldLabel_Clients_ZipCode)
                {
                    client.ZipCode = FileReaderService.GetDisplayText(row, fileColumn);
                }
                else
                {
                    throw new NotImplementedException($"Unexpected fieldLabel '{fieldLabel}'");
                }
            }
        }

        /// <summary>
        /// Writes the prepared sets chosen in importOptions inside one transaction, so a failure in
        /// any step rolls back all of them. The steps run in this order: inserts, then updates,
        /// then deletes. Returns at once when no option is set.
        /// </summary>
        public async Task ImportAsync(PrepareImportResult prepareImportResult, ImportOptions importOptions)
        {
            if (!importOptions.InsertClients && !importOptions.UpdateClients && !importOptions.DeleteClients)
            {
                return;
            }

            // Open db transaction
            var sqLiteAsyncConnectionSecure = IoC.Resolve<ISQLiteAsyncConnectionSecure>();

            var clientDao = new ClientDao();
            var dogDao = new DogDao();
            var dogLevelDao = new DogLevelDao();
            var membershipDao = new MembershipDao();
            var membershipActivityDao = new MembershipActivityDao();

            var clientService = IoC.Resolve<IClientService>();
            var dogService = IoC.Resolve<IDogService>();

            await sqLiteAsyncConnectionSecure.RunTaskInTransactionAsync(async transaction =>
            {
                if (importOptions.InsertClients)
                {
                    // Parents are written before children: clients, dogs, dog levels, memberships
                    // and then membership activities.
                    await clientDao.InsertOrReplaceAllAsync(prepareImportResult.CreateClients, transaction);
                    await dogDao.InsertOrReplaceAllAsync(prepareImportResult.CreateDogs, transaction);
                    await dogLevelDao.InsertOrReplaceAllAsync(prepareImportResult.CreateDogLevels, transaction);
                    await membershipDao.InsertOrReplaceAllAsync(prepareImportResult.CreateMemberships, transaction);
                    await membershipActivityDao.InsertOrReplaceAllAsync(prepareImportResult.CreateMembershipActivities, transaction);
                }

                // Updates also insert new dogs, dog levels and memberships that belong to existing
                // clients, since those fall under updating those clients.
                if (importOptions.UpdateClients)
                {
                    await clientDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateClients, transaction);
                    await dogDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateDogs, transaction);
                    await dogDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateDogsInsert, transaction);
                    await dogLevelDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateDogLevelsInsert, transaction);
                    await membershipDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateMemberships, transaction);
                    await membershipDao.InsertOrReplaceAllAsync(prepareImportResult.UpdateMembershipsInsert, transaction);
                    
                    // Activities marked Always are written. Those whose unit count changed are
                    // written only when the user confirmed the count update; the rest are left out
                    // of the write.
                    Func<(MembershipActivityEntity MembershipActivity, ImportMembershipActivityInfo MembershipActivityInfo), bool> isMembershipActivityValid = pair => pair.MembershipActivityInfo.ImportCondition == ImportMembershipActivityConditionEnum.Always || (pair.MembershipActivityInfo.ImportCondition == ImportMembershipActivityConditionEnum.IfUpdateUnitCountConfirmed && importOptions.IsUpdateUnitCountConfirmed);
                    var membershipActivities = prepareImportResult.UpdateMembershipActivitiesInsertUpdate.Where(isMembershipActivityValid).Select(pair => pair.Item1).ToList();
                    
                    await membershipActivityDao.InsertOrReplaceAllAsync(membershipActivities, transaction);
                }

                if (importOptions.DeleteClients)
                {
                    // Clients and dogs are removed through the services'
                    // DeleteAllWithChildrenAsync on the same transaction as the writes above.
                    await clientService.DeleteAllWithChildrenAsync(prepareImportResult.DeleteClients.Select(client => client.Id), true, transaction);
                    await dogService.DeleteAllWithChildrenAsync(prepareImportResult.DeleteDogs.Select(dog => dog.Id), true, transaction);
                }
            });
        }
    }
}
