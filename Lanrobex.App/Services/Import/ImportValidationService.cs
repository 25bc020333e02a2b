/*
 * Checks a worksheet, and the way its file columns are mapped to supported import fields, before
 * an import runs. It also builds the localized warnings shown around an import.
 * ValidateAssociatedColumnsAsync runs a fixed list of validators in order: first the mapping
 * itself (required and conditionally required associations, one file column per field), then cell
 * content row by row through FileReaderService.ForeachRowAsync, whose callback returns true to
 * stop iterating and false to go on. Most content validators collect failing cells as CellValue
 * entries and turn them into one failure message through BuildValidationErrorMessage, grouped by
 * column with a few sample rows. FileReaderService reads cell values and FileExplorerService tells
 * which associated columns and categories a row uses; both are built from the constructor
 * arguments. The public Build...Warning methods and FormatMembershipsWithDefaultActivitiesSummary
 * do not depend on a validation run and only format counts and row names.
 */
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.DummyData;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.Domain.Filters.OrganisationData;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Lanrobex.Application.Exceptions;
using Lanrobex.App.TinyIoC;

namespace Lanrobex.App.Services.Import;

/// <summary>
/// Both helper services are created from the same constructor arguments that back Worksheet and
/// AssociatedColumns, so every validator and reader works on the same sheet and the same mapping
/// list.
/// </summary>
public class ImportValidationService(IWorksheet worksheet, List<AssociatedColumn> associatedColumns)
{
    /// <summary>
    /// Used by BuildValidationErrorMessage: per column, this many failing cells are shown with
    /// their text and row, and after them at most NumberOfOtherRowNumbersInErrorMessage further row
    /// numbers are listed before an ellipsis.
    /// </summary>
    public const int NumberOfExempleValueInErrorMessage = 2;
    public const int NumberOfOtherRowNumbersInErrorMessage = 5;
    public IWorksheet Worksheet { get; } = worksheet;
    public List<AssociatedColumn> AssociatedColumns { get; } = associatedColumns ?? throw new ArgumentNullException(nameof(associatedColumns));
    public FileReaderService FileReaderService { get; } = new FileReaderService(worksheet);
    public FileExplorerService FileExplorerService { get; } = new FileExplorerService(associatedColumns);

    public async Task<ImportResult> ValidateAssociatedColumnsAsync()
    {
        // The organisation is fetched once before any validator runs, because the level and
        // membership activity lookups need its id and phone normalisation needs its country code.
        OrganisationEntity organisation = await IoC.Resolve<IAccountService>().GetSavedAccountOrganisationAsync();
        // Order matters: the mapping checks come first and read no rows, then the content checks
        // read the sheet in list order. Each entry is a factory, so a validator does no work until
        // the loop below awaits it.
        List<Func<Task<ImportResult>>> validates = new List<Func<Task<ImportResult>>>
        {
            () => ValidateRequiredColumnAssociations(),
            () => ValidateConditionalRequiredColumnAssociations(),
            () => ValidateFileColumnUnicity(),
            () => ValidateRequiredColumnContent(),
            () => ValidateClientsUnicity(),
            () => ValidateDogsUnicity(),
            () => ValidateMembershipsUnicity(),
            () => ValidateDates(),
            () => ValidateCivilities(),
            () => ValidateGenders(),
            () => ValidateOrigins(),
            () => ValidateLevels(organisation.Id),
            () => ValidateBooleans(),
            () => ValidatePhones(organisation.IsoCountryCode),
            () => ValidateEmails(),
            () => ValidateBreeds(),
            () => ValidateMembershipActivities(organisation.Id),
            () => ValidateMembershipDatesConsistency(),
            () => ValidateArchivedConsistency()
        };

        // Starts as success and accumulates every validator's messages through Merge, so the final
        // result can carry several independent failures at once.
        ImportResult result = ImportResult.Success();
        foreach (Func<Task<ImportResult>> validate in validates)
        {
            ImportResult resultValidate = await validate();
            // Once the merged result has failed, the loop returns it without merging anything
            // more, so later validators never add messages on top of a fatal error.
            if (!result.IsSuccess)
                // A fatal error has been found
                return result;
            result.Merge(resultValidate);
        }
        return result;
    }

    /// <summary>
    /// For every row, parses each membership activities column that the row uses against the
    /// organisation's activities. Each cell that fails is kept together with the text returned by
    /// the lookup. The callback is async because that lookup is async, and it always returns false
    /// so that every row is visited.
    /// </summary>
    private async Task<ImportResult> ValidateMembershipActivities(Guid organisationId)
    {
        ImportResult result = ImportResult.Success();
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(async row =>
        {
            List<AssociatedColumn> membershipActivitiesColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_Activities)
                .ToList();
            foreach (AssociatedColumn membershipActivitiesColumn in membershipActivitiesColumns)
            {
                (bool valid, _, string commentOrError) = await FileReaderService.TryGetMembershipActivitiesAsync(row, membershipActivitiesColumn.FileColumn, organisationId);
                if (!valid)
                {
                    cellsWithError.Add(new CellValue(row.Row, membershipActivitiesColumn, commentOrError));
                }
            }

            return false;
        });

        if (cellsWithError.Count > 0)
        {
            // The message is a title with the total number of failing cells, then the per-column
            // detail, then a comment fetched from IDummyDataService, which is resolved only when
            // there is at least one error.
            string message = string.Format(Resources_Strings.Import_Error_Format_MembershipActivities_TitleFormat, cellsWithError.Count)
                + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError)
                + Environment.NewLine
                + await IoC.Resolve<IDummyDataService>().GetMembershipActivitiesCommentAsync();
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// For each membership category that a row uses, compares its start and end dates and flags the
    /// end date cell when the start is later. Both values are cut to their date with .Date, so two
    /// times on the same day never clash. An empty end date is treated as open-ended and never
    /// flagged. Example: start on the 10th and end on the 1st of the same month gives one error on
    /// the end date cell.
    /// </summary>
    private async Task<ImportResult> ValidateMembershipDatesConsistency()
    {
        List<CellValue> cellsWithError = new List<CellValue>();

        await FileReaderService.ForeachRowAsync(row =>
        {

            // Keys are membership category names; each list holds only that category's start and
            // end date columns among those the row uses.
            Dictionary<string, List<AssociatedColumn>> associatedSupportedColumnsPerMembershipCategoryNames = FileExplorerService.GetRowUsedAssociatedColumnsByMembershipCategories(row, associatedColumn => associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_StartDate || associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_EndDate);
            foreach (string categoryName in associatedSupportedColumnsPerMembershipCategoryNames.Keys)
            {
                // Get the columns and date values
                AssociatedColumn? associatedColumnStartDate = associatedSupportedColumnsPerMembershipCategoryNames[categoryName]
                    .FirstOrDefault(associatedColumn => associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_StartDate);
                // A missing column here raises OperationException instead of a user-facing cell
                // error: the messages state that every membership is expected to have both date
                // columns associated and chosen.
                if (associatedColumnStartDate == null)
                {
                    throw new OperationException($"Start date column is expected to be set for all memberships. This is not true for {categoryName}");
                }
                AssociatedColumn associatedColumnEndDate = associatedSupportedColumnsPerMembershipCategoryNames[categoryName]
                    .FirstOrDefault(associatedColumn => associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_EndDate)
                    ?? throw new OperationException($"End date column is expected to be set for all memberships. This is not true for {categoryName}");

                FileColumn fileColumnStartDate = associatedColumnStartDate.FileColumn
                    ?? throw new OperationException($"Start date column is expected to be choosen for all memberships. This is not true for {categoryName}");
                FileColumn fileColumnEndDate = associatedColumnEndDate.FileColumn
                    ?? throw new OperationException($"End date column is expected to be choosen for all memberships. This is not true for {categoryName}");

                // A start date that cannot be read stops the whole validation with an exception;
                // the line number in its message is row.Row + 1.
                DateTime startDate = (FileReaderService.GetDateTime(row, fileColumnStartDate)
                    ?? throw new OperationException($"Start date should not be null. Found for {categoryName} at line {row.Row + 1}")).Date;
                DateTime? endDate = FileReaderService.GetDateTime(row, fileColumnEndDate)?.Date;

                // Check dates consistency
                if (endDate != null
                    && startDate > endDate)
                {
                    // The error is attached to the end date column. The fallback for an empty end
                    // date is never used here, because this branch needs a non-null end date.
                    cellsWithError.Add(new CellValue(row.Row, associatedColumnEndDate,
                        string.Format(Resources_Strings.Import_Error_MembershipStartDateAfterEndDate, startDate.ToDateString(), endDate.ToDateString(fallback: ""))
                    ));
                }
            }

            return Task.FromResult(false);
        });

        ImportResult result = ImportResult.Success();

        if (cellsWithError.Count > 0)
        {
            string message = string.Format(Resources_Strings.Import_Error_MembershipDateErrors, cellsWithError.Count)
                + Environment.NewLine + BuildValidationErrorMessage(cellsWithError);
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// Skipped entirely when no archived column is associated. Otherwise, on each row whose
    /// client-level archived value reads as true, every dog-level archived cell that reads
    /// explicitly as false is flagged. Empty dog values come back as non-false and are not flagged
    /// here.
    /// </summary>
    private async Task<ImportResult> ValidateArchivedConsistency()
    {
        if (AssociatedColumns.FirstOrDefault(o => o.FileColumn != null
            && o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Archived) == null)
            return ImportResult.Success();

        ImportResult result = ImportResult.Success();
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            IEnumerable<AssociatedColumn> rowArchivedColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Archived);

            // The client-level archived column is the one with no category; dog archived columns
            // carry a category name. SingleOrDefault throws if the row uses more than one column
            // without a category.
            AssociatedColumn? clientArchivedColumn = rowArchivedColumns.SingleOrDefault(o => o.SupportedColumn.CategoryName == null);
            if (clientArchivedColumn == null)
                return Task.FromResult(false);

            // The success flag of TryGetBoolean is ignored; only a value read as true goes on to
            // the dog checks, so empty or unreadable client cells skip the row.
            FileReaderService.TryGetBoolean(row, clientArchivedColumn.FileColumn, out bool? clientArchived, out _);
            if (clientArchived != true)
                return Task.FromResult(false);

            foreach (AssociatedColumn dogArchivedColumn in rowArchivedColumns.Where(o => o.SupportedColumn.CategoryName != null))
            {
                FileReaderService.TryGetBoolean(row, dogArchivedColumn.FileColumn, out bool? dogArchived, out _);
                if (dogArchived == false)
                    cellsWithError.Add(new CellValue(row.Row, dogArchivedColumn, Resources_Strings.Import_Error_DogActiveOnClientArchived));
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            string message = string.Format(Resources_Strings.Import_Error_Format_Archived_InconsistentFormat, cellsWithError.Count)
                + Environment.NewLine + BuildValidationErrorMessage(cellsWithError);
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// Checks both the primary and the secondary breed column of every dog category that the row
    /// uses, through an async lookup. The message ends with a fixed comment about breed location.
    /// </summary>
    private async Task<ImportResult> ValidateBreeds()
    {
        ImportResult result = ImportResult.Success();
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(async row =>
        {
            IEnumerable<AssociatedColumn> breedsColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Breed
                    || o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_BreedSecondary);
            foreach (AssociatedColumn breedColumn in breedsColumns)
            {
                (bool valid, _, string errorMessage) = await FileReaderService.TryGetBreedAsync(row, breedColumn.FileColumn);
                if (!valid)
                {
                    cellsWithError.Add(new CellValue(row.Row, breedColumn, errorMessage));
                }
            }

            return false;
        });

        if (cellsWithError.Count > 0)
        {
            string message = string.Format(Resources_Strings.Import_Error_Format_Breed_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError)
                + Environment.NewLine
                + Resources_Strings.Import_Comment_BreedLocation;
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// Validates each dog level cell against the organisation's levels. On failure, it loads the
    /// organisation's levels and appends their names, so the user sees which values are accepted.
    /// </summary>
    private async Task<ImportResult> ValidateLevels(Guid organisationId)
    {
        ImportResult result = ImportResult.Success();
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(async row =>
        {
            IEnumerable<AssociatedColumn> levelsColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_CurrentDogLevel);
            foreach (AssociatedColumn levelColumn in levelsColumns)
            {
                (bool valid, _, string commentOrError) = await FileReaderService.TryGetLevelAsync(row, levelColumn.FileColumn, organisationId);
                if (!valid)
                {
                    cellsWithError.Add(new CellValue(row.Row, levelColumn, commentOrError));
                }
            }

            return false;
        });

        if (cellsWithError.Count > 0)
        {
            // The level list is loaded only when at least one cell failed. It excludes deleted
            // levels but includes disabled ones.
            IOrganisationDataService organisationDataService = IoC.Resolve<IOrganisationDataService>();
            LevelFilter filter = new LevelFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = true,
                OrganisationId = organisationId,
            };
            List<LevelEntity> availableLevels = await organisationDataService.GetAllLevelsAsync(filter);

            string message = string.Format(Resources_Strings.Import_Error_Format_Level_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + string.Format(Resources_Strings.Import_Comment_CurrentDogLevels, string.Join(", ", availableLevels.Select(o => o.Name)));
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// Checks only the first associated client email column, on every row, whether or not
    /// FileExplorerService counts it as used by that row. The normalised value is discarded; only
    /// the error text is kept.
    /// </summary>
    private async Task<ImportResult> ValidateEmails()
    {
        AssociatedColumn? associatedColumn = AssociatedColumns
            .FirstOrDefault(o => o.FileColumn != null && o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_Email);

        List<AssociatedColumn> emailColumns = new List<AssociatedColumn>();
        emailColumns.AddIfNotNull(associatedColumn);

        if (emailColumns.Count == 0)
            return ImportResult.Success();

        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            foreach (AssociatedColumn emailColumn in emailColumns)
            {
                if (!FileReaderService.TryGetEmailNormalized(row, emailColumn.FileColumn, out string? _, out string? error))
                {
                    cellsWithError.Add(new CellValue(row.Row, emailColumn, error));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Email_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError));
        }

        return ImportResult.Success();
    }

    /// <summary>
    /// Checks at most two columns, the first associated Phone1 and the first associated Phone2
    /// column, on every row. The organisation's country code, which may be null, is passed to the
    /// normaliser for numbers written without an international prefix.
    /// </summary>
    private async Task<ImportResult> ValidatePhones(string? isoCountryCode)
    {
        AssociatedColumn? associatedColumnPhone1 = AssociatedColumns
            .FirstOrDefault(o => o.FileColumn != null && o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_Phone1);
        AssociatedColumn? associatedColumnPhone2 = AssociatedColumns
            .FirstOrDefault(o => o.FileColumn != null && o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_Phone2);

        List<AssociatedColumn> phoneColumns = new List<AssociatedColumn>();
        phoneColumns.AddIfNotNull(associatedColumnPhone1);
        phoneColumns.AddIfNotNull(associatedColumnPhone2);

        if (phoneColumns.Count == 0)
            return ImportResult.Success();

        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            foreach (AssociatedColumn phoneColumn in phoneColumns)
            {
                // The out text is named error-or-comment; on failure it becomes the text shown for
                // that cell.
                if (!FileReaderService.TryGetPhoneNormalized(row, phoneColumn.FileColumn, isoCountryCode, out _, out string? errorOrComment))
                {
                    cellsWithError.Add(new CellValue(row.Row, phoneColumn, errorOrComment));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Phone_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError));
        }

        return ImportResult.Success();
    }

    /// <summary>
    /// Columns are chosen by ColumnType rather than by label, so every bool-typed field in any
    /// category that a row uses is checked by the same parser.
    /// </summary>
    private async Task<ImportResult> ValidateBooleans()
    {
        ImportResult result = ImportResult.Success();
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            IEnumerable<AssociatedColumn> booleanColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.ColumnType == typeof(bool));
            foreach (AssociatedColumn booleanColumn in booleanColumns)
            {
                if (!FileReaderService.TryGetBoolean(row, booleanColumn.FileColumn, out _, out string? errorMessage))
                {
                    cellsWithError.Add(new CellValue(row.Row, booleanColumn, errorMessage));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            string message = string.Format(Resources_Strings.Import_Error_Format_Bool_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + Resources_Strings.Import_Comment_Boolean;
            result.Merge(ImportResult.Fail(message));
        }

        return result;
    }

    /// <summary>
    /// Checks the gender column of each dog category that the row uses; the message ends with a
    /// fixed comment on accepted gender values.
    /// </summary>
    private async Task<ImportResult> ValidateGenders()
    {
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            foreach (AssociatedColumn genderColumn in FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Gender))
            {
                if (!FileReaderService.TryGetGender(row, genderColumn.FileColumn, out _, out string? errorMessage))
                {
                    cellsWithError.Add(new CellValue(row.Row, genderColumn, errorMessage));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Gender_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + Resources_Strings.Import_Comment_Gender);
        }
        return ImportResult.Success();
    }

    /// <summary>
    /// Checks the origin column of each dog category that the row uses, then adds the fixed comment
    /// on origins to the failure message.
    /// </summary>
    private async Task<ImportResult> ValidateOrigins()
    {
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            foreach (AssociatedColumn originColumn in FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Origin))
            {
                if (!FileReaderService.TryGetOrigin(row, originColumn.FileColumn, out _, out string? errorMessage))
                {
                    cellsWithError.Add(new CellValue(row.Row, originColumn, errorMessage));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Origin_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + Resources_Strings.Import_Comment_Origins);
        }

        return ImportResult.Success();
    }

    /// <summary>
    /// Only one civility column can take part, the first associated one. When none is associated,
    /// no row is read.
    /// </summary>
    private async Task<ImportResult> ValidateCivilities()
    {
        AssociatedColumn? associatedColumnCivility = AssociatedColumns
            .FirstOrDefault(o => o.FileColumn != null && o.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Clients_Civility);

        if (associatedColumnCivility == null)
            return ImportResult.Success();

        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            if (!FileReaderService.TryGetCivility(row, associatedColumnCivility.FileColumn, out _, out string? errorMessage))
            {
                cellsWithError.Add(new CellValue(row.Row, associatedColumnCivility, errorMessage));
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Civility_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + Resources_Strings.Import_Comment_Civility);
        }
        return ImportResult.Success();
    }

    /// <summary>
    /// Like ValidateBooleans, selects columns by ColumnType, so every DateTime-typed field that a
    /// row uses is parsed. The message ends with a suggestion on date format.
    /// </summary>
    private async Task<ImportResult> ValidateDates()
    {
        List<CellValue> cellsWithError = new List<CellValue>();
        await FileReaderService.ForeachRowAsync(row =>
        {
            IEnumerable<AssociatedColumn> dateColumns = FileExplorerService.GetRowUsedAssociatedColumns(row)
                .Where(o => o.SupportedColumn.ColumnType == typeof(DateTime));
            foreach (AssociatedColumn dateColumn in dateColumns)
            {
                if (!FileReaderService.TryGetDateTime(row, dateColumn.FileColumn, out _, out string? errorMessage))
                {
                    cellsWithError.Add(new CellValue(row.Row, dateColumn, errorMessage));
                }
            }

            return Task.FromResult(false);
        });

        if (cellsWithError.Count > 0)
        {
            return ImportResult.Fail(string.Format(Resources_Strings.Import_Error_Format_Date_TitleFormat, cellsWithError.Count) + Environment.NewLine
                + BuildValidationErrorMessage(cellsWithError) + Environment.NewLine
                + Resources_Strings.Import_Error_Format_Date_Suggestion);
        }

        return ImportResult.Success();
    }

    /// <summary>
    /// Returns null for a null or empty list; the validators call it only after checking that at
    /// least one cell failed.
    /// </summary>
    private string? BuildValidationErrorMessage(List<CellValue> cellsWithError)
    {
        if (cellsWithError == null || cellsWithError.Count == 0)
            return null;

        // Build error message
        StringBuilder sb = new StringBuilder();
        // Sorting by file column index before grouping keeps that order, because GroupBy emits
        // groups in the order of their first element, so columns appear left to right as in the
        // file.
        foreach (IGrouping<AssociatedColumn, CellValue> groupByColumn in cellsWithError.OrderBy(cell => cell.Column.FileColumn.Index).GroupBy(cell => cell.Column))
        {
            // Within a column, cells are sorted by row, so the sample rows and the listed row
            // numbers come out in sheet order.
            List<CellValue> groupByColumnList = groupByColumn.OrderBy(cell => cell.Row).ToList();

            // Display each column count
            AssociatedColumn column = groupByColumn.Key;
            // One header line per column with the number of failing cells and the file column's
            // name.
            sb.AppendLine($"{string.Format(Resources_Strings.Import_Error_Format_ColumnErrorCountFormat, groupByColumnList.Count, column.FileColumn.Name)}");

            // Display each first errors rows
            for (int i = 0; i < groupByColumnList.Count() && i < NumberOfExempleValueInErrorMessage; i++)
            {
                CellValue cellInError = groupByColumnList.ElementAt(i);
                sb.AppendLine(string.Format(Resources_Strings.Import_Error_Format_RowErrorFormat, cellInError.DisplayText, cellInError.Row));
            }

            // Display remaining error rows
            if (groupByColumnList.Count > NumberOfExempleValueInErrorMessage)
            {
                // Example with 9 failing cells in one column: the first 2 are shown with their
                // text, then one line reports 7 more and lists the first 5 of their row numbers
                // followed by the ellipsis text. With 3 failing cells, the line reports 1 more and
                // adds no ellipsis.
                IEnumerable<int> allRowsInErrorWithoutExemple = groupByColumnList.Skip(NumberOfExempleValueInErrorMessage).Select(cellValue => cellValue.Row);
                string exempleOtherRowsStr = string.Join(", ", allRowsInErrorWithoutExemple.Take(NumberOfOtherRowNumbersInErrorMessage));
                if (allRowsInErrorWithoutExemple.Count() > NumberOfOtherRowNumbersInErrorMessage) exempleOtherRowsStr += Resources_Strings.Generic_DotDotDot;
                sb.AppendLine(string.Format(Resources_Strings.Import_Error_Format_RowErrorOtherFormat, groupByColumnList.Count - NumberOfExempleValueInErrorMessage, exempleOtherRowsStr));
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Fails when any required supported column has no file column. The message names all of them,
    /// as full names separated by commas.
    /// </summary>
    private Task<ImportResult> ValidateRequiredColumnAssociations()
    {
        if (AssociatedColumns.Where(associatedColumn => associatedColumn.SupportedColumn.IsRequired).All(associatedColumn => associatedColumn.FileColumn != null) == false)
        {
            IEnumerable<string> notAssociatedRequiredColumnNames = AssociatedColumns.Where(associatedColumn => associatedColumn.SupportedColumn.IsRequired && associatedColumn.FileColumn == null)
                .Select(associatedColumn => associatedColumn.SupportedColumn.FullName);
            return Task.FromResult(ImportResult.Fail(string.Format(Resources_Strings.Import_Error_RequiredColumnsNotDefined, string.Join(", ", notAssociatedRequiredColumnNames))));
        }

        return Task.FromResult(ImportResult.Success());
    }

    /// <summary>
    /// Applies only to the optional dog and membership categories the user has associated. Each dog
    /// category needs its name column associated; each membership category needs its name, start
    /// date and end date columns. Every gap is collected as an error, so one failure lists all of
    /// them instead of stopping at the first.
    /// </summary>
    private Task<ImportResult> ValidateConditionalRequiredColumnAssociations()
    {
        List<ErrorWarning> errorWarnings = new List<ErrorWarning>();

        // Dogs
        foreach (string categoryName in FileExplorerService.AssociatedOptionalDogCategoryNames)
        {
            string requiredColumnFullName = SupportedColumn.GetFullName(categoryName, Resources_Strings.FieldLabel_Dogs_Name);
            ResultDto dogNameAssociationResult = ValidateConditionalRequiredColumnAssociation(categoryName, requiredColumnFullName);
            if (!dogNameAssociationResult.Succeeded)
            {
                errorWarnings.Add(ErrorWarning.Error(dogNameAssociationResult.Message));
            }
        }

        // Membership
        foreach (string categoryName in FileExplorerService.AssociatedOptionalMembershipCategoryNames)
        {
            string requiredColumnFullName = SupportedColumn.GetFullName(categoryName, Resources_Strings.FieldLabel_Memberships_Name);
            ResultDto membershipNameAssociationResult = ValidateConditionalRequiredColumnAssociation(categoryName, requiredColumnFullName);
            if (!membershipNameAssociationResult.Succeeded)
            {
                errorWarnings.Add(ErrorWarning.Error(membershipNameAssociationResult.Message));
            }

            string startDateRequiredFullName = SupportedColumn.GetFullName(categoryName, Resources_Strings.FieldLabel_Memberships_StartDate);
            ResultDto membershipStartDateAssociationResult = ValidateConditionalRequiredColumnAssociation(categoryName, startDateRequiredFullName);
            if (!membershipStartDateAssociationResult.Succeeded)
            {
                errorWarnings.Add(ErrorWarning.Error(membershipStartDateAssociationResult.Message));
            }

            string endDateRequiredFullName = SupportedColumn.GetFullName(categoryName, Resources_Strings.FieldLabel_Memberships_EndDate);
            ResultDto membershipEndDateAssociationResult = ValidateConditionalRequiredColumnAssociation(categoryName, endDateRequiredFullName);
            if (!membershipEndDateAssociationResult.Succeeded)
            {
                errorWarnings.Add(ErrorWarning.Error(membershipEndDateAssociationResult.Message));
            }
        }

        if (errorWarnings.Count > 0)
            return Task.FromResult(ImportResult.Fail(errorWarnings));

        return Task.FromResult(ImportResult.Success());
    }

    /// <summary>
    /// The column is found by full name. If the mapping has no supported column with that name, an
    /// ArgumentException is thrown instead of a user-facing failure. Otherwise the check fails only
    /// when that column has no file column.
    /// </summary>
    private ResultDto ValidateConditionalRequiredColumnAssociation(string categoryName, string requiredColumnFullName)
    {
        if ((AssociatedColumns.FirstOrDefault(associatedColumn => associatedColumn.SupportedColumn.FullName == requiredColumnFullName) ?? throw new ArgumentException("Cannot find column " + requiredColumnFullName)).FileColumn == null)
        {
            return ResultDto.Fail(string.Format(Resources_Strings.Import_Error_ConditionnalRequiredColumnsNotDefined, requiredColumnFullName, categoryName));
        }

        return ResultDto.Success();
    }

    /// <summary>
    /// Groups the associated columns by their file column and keeps the groups with more than one
    /// member. Each such file column adds its own failure, naming the file column and the supported
    /// full names, each quoted and separated by commas. For example, one file column mapped to two
    /// fields yields one message listing both names.
    /// </summary>
    private Task<ImportResult> ValidateFileColumnUnicity()
    {
        IEnumerable<IGrouping<FileColumn, AssociatedColumn>> filledAssociatedColumns = AssociatedColumns.Where(o => o.FileColumn != null).GroupBy(o => o.FileColumn!).Where(o => o.Count() > 1);

        ImportResult result = ImportResult.Success();

        foreach (IGrouping<FileColumn, AssociatedColumn> filledAssociatedColumnGroup in filledAssociatedColumns)
        {
            FileColumn column = filledAssociatedColumnGroup.Key;
            IEnumerable<string> associatedColumnNames = filledAssociatedColumnGroup.Select(associatedColumn => associatedColumn.SupportedColumn.FullName);
            ImportResult associatedResult = ImportResult.Fail(string.Format(Resources_Strings.Import_Error_ColumnAssociatedTwiceOrMore, column.Name, "\"" + string.Join("\", \"", associatedColumnNames) + "\""));
            result.Merge(associatedResult);
        }

        return Task.FromResult(result);
    }

    /// <summary>
    /// Stops at the first problem in file order. For each row, the always-required columns are
    /// checked first, then the category-dependent ones, and only the first empty required cell is
    /// reported. result is replaced, not merged, because the loop stops right after.
    /// </summary>
    private async Task<ImportResult> ValidateRequiredColumnContent()
    {
        ImportResult result = ImportResult.Success();

        IEnumerable<AssociatedColumn> alwaysRequiredAssociatedColumns = AssociatedColumns.Where(associatedColumn => associatedColumn.SupportedColumn.IsRequired);// Required columns are only client
        List<string> associatedOptionalDogCategoryNames = FileExplorerService.AssociatedOptionalDogCategoryNames;
        List<string> associatedOptionalMembershipCategoryNames = FileExplorerService.AssociatedOptionalMembershipCategoryNames;
        // Dog categories require only the name; membership categories require the name and the
        // start date. The membership end date is not in this set, so it may be empty, which
        // ValidateMembershipDatesConsistency treats as open-ended.
        IEnumerable<AssociatedColumn> ifCategoryHasDataRequiredAssociatedColumns = AssociatedColumns
            .Where(associatedColumn =>
                (associatedOptionalDogCategoryNames.Contains(associatedColumn.SupportedColumn.CategoryName)
                    && associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Name)
                || (associatedOptionalMembershipCategoryNames.Contains(associatedColumn.SupportedColumn.CategoryName)
                    && (associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_Name
                        || associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_StartDate))); // Required dog category columns are only Name. All other colums are optional.

        await FileReaderService.ForeachRowAsync(row =>
        {
            // For each exported row, check that content of required columns is not empty
            IEnumerable<AssociatedColumn> rowEmptyRequiredColumns = alwaysRequiredAssociatedColumns
                .Where(associatedColumn =>
                    string.IsNullOrWhiteSpace(FileReaderService.GetDisplayText(row, associatedColumn.FileColumn)));
            if (rowEmptyRequiredColumns.Count() > 0)
            {
                AssociatedColumn missingColumn = rowEmptyRequiredColumns.First();
                result = ImportResult.Fail(string.Format(Resources_Strings.Import_Error_RequiredValueNotDefined, missingColumn.SupportedColumn.FullName, ImportService.AsRowName(row.Row), missingColumn.FileColumn.Name));
                return Task.FromResult(true); // stop the loop
            }

            // A category-dependent column is required only when that category holds some data on
            // this row, so a row that leaves a dog or membership slot blank passes.
            foreach (AssociatedColumn associatedColumn in ifCategoryHasDataRequiredAssociatedColumns)
            {
                if (FileExplorerService.CategoryContainsData(row, associatedColumn.SupportedColumn.CategoryName)
                    && string.IsNullOrWhiteSpace(FileReaderService.GetDisplayText(row, associatedColumn.FileColumn)))
                {
                    result = ImportResult.Fail(string.Format(Resources_Strings.Import_Error_RequiredValueNotDefined, associatedColumn.SupportedColumn.FullName, ImportService.AsRowName(row.Row), associatedColumn.FileColumn.Name));
                    return Task.FromResult(true); // stop the loop
                }
            }

            return Task.FromResult(false);
        });

        return result;
    }

    /// <summary>
    /// Client has no unique value constraint, so we don't verify unicity of each column. 
    /// We verify that the whole client import reference [firstname lastname birthdate] corresponds to an another client.
    /// </summary>
    private async Task<ImportResult> ValidateClientsUnicity()
    {
        //Find the 3 associated columns
        AssociatedColumn associatedColumnFirstName = AssociatedColumns.First(o => o.SupportedColumn.FullName == Resources_Strings.FieldLabel_Clients_FirstName);
        // First throws if the mapping has no supported column with the first name, last name or
        // birth date full name, so all three must be present in AssociatedColumns even when not
        // associated to a file column.
        AssociatedColumn associatedColumnLastName = AssociatedColumns.First(o => o.SupportedColumn.FullName == Resources_Strings.FieldLabel_Clients_LastName);
        AssociatedColumn associatedColumnBirthDate = AssociatedColumns.First(o => o.SupportedColumn.FullName == Resources_Strings.FieldLabel_Clients_BirthDate);

        // Maps each first name, last name and birth date combination to the row where it first
        // appeared. Tuple compares its items by value, and strings are compared exactly, case
        // included. The birth date is null when its column is not associated, so clients then
        // match on names alone.
        Dictionary<Tuple<string, string, DateTime?>, int> rowsByClientIdentifiers = new Dictionary<Tuple<string, string, DateTime?>, int>();

        // validate client's "unicity" in file
        ImportResult result = ImportResult.Success();

        await FileReaderService.ForeachRowAsync(row =>
        {
            string? firstName = FileReaderService.GetDisplayText(row, associatedColumnFirstName.FileColumn);
            string? lastName = FileReaderService.GetDisplayText(row, associatedColumnLastName.FileColumn);

            DateTime? birthDate = associatedColumnBirthDate.FileColumn == null ? null : FileReaderService.GetDateTime(row, associatedColumnBirthDate.FileColumn);

            Tuple<string, string, DateTime?> clientIdentifiers = new Tuple<string, string, DateTime?>(firstName, lastName, birthDate);
            // Every later repeat is reported against the first occurrence, and the loop goes on so
            // that all repeats are listed. Example: the same client on rows 2, 5 and 8 gives two
            // failures, 2 with 5 and 2 with 8.
            if (rowsByClientIdentifiers.ContainsKey(clientIdentifiers))
            {
                int otherRowSameValue = rowsByClientIdentifiers[clientIdentifiers];
                ImportResult clientResult = ImportResult.Fail(string.Format(Resources_Strings.Import_Error_ClientNotUnique, ImportService.AsRowName(otherRowSameValue), ImportService.AsRowName(row.Row), DisplayHelper.GetFullNameWithBirthDate(firstName, lastName, birthDate)));
                result.Merge(clientResult);
            }
            else
            {
                rowsByClientIdentifiers.Add(clientIdentifiers, row.Row);
            }

            return Task.FromResult(false);
        });

        return result;
    }

    /// <summary>
    /// Builds one name and birth date column pair per associated dog category. group.First throws
    /// if a category lacks either supported column. The query is deferred, so it is evaluated again
    /// for every row.
    /// </summary>
    private async Task<ImportResult> ValidateDogsUnicity()
    {
        List<string> associatedDogsCategoryNames = FileExplorerService.AssociatedOptionalDogCategoryNames;
        //Find the columns to validate
        IEnumerable<Tuple<AssociatedColumn, AssociatedColumn>> nameBirthDateAssociatedColumnPairs = AssociatedColumns.Where(associatedColumn => associatedDogsCategoryNames.Contains(associatedColumn.SupportedColumn.CategoryName))
            .GroupBy(o => o.SupportedColumn.CategoryName).Select(group =>
            new Tuple<AssociatedColumn, AssociatedColumn>(
                group.First(associatedColumn => associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_Name)
                , group.First(associatedColumn => associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Dogs_BirthDate)
            )
        );

        ImportResult result = ImportResult.Success();

        await FileReaderService.ForeachRowAsync(row =>
        {
            //Check if exported rows are unique
            List<Tuple<string?, DateTime?>> dogsInFile = new List<Tuple<string?, DateTime?>>();

            // The list of dogs seen is created inside the row callback, so a repeat is found only
            // between dog categories of the same row; the same dog on two different rows does not
            // clash here.
            foreach (Tuple<AssociatedColumn, AssociatedColumn> associatedColumn in nameBirthDateAssociatedColumnPairs)
            {
                AssociatedColumn nameAssociatedColumn = associatedColumn.Item1;
                AssociatedColumn? birthDateAssociatedColumn = associatedColumn.Item2;

                string? name = FileReaderService.GetDisplayText(row, nameAssociatedColumn.FileColumn);
                // An empty name means the dog slot is unused on this row, so its birth date is not
                // read.
                if (!string.IsNullOrWhiteSpace(name))
                {
                    DateTime? birthDate = birthDateAssociatedColumn.FileColumn == null ? null : FileReaderService.GetDateTime(row, birthDateAssociatedColumn.FileColumn);

                    Tuple<string?, DateTime?> nameBirthDate = new Tuple<string?, DateTime?>(name, birthDate);
                    // Two dogs match when the name is exactly equal and the birth dates are equal,
                    // with two nulls counting as equal. The first match stops the whole loop, so
                    // at most one dog failure is reported.
                    if (dogsInFile.Contains(nameBirthDate))
                    {
                        ImportResult dogResult = ImportResult.Fail(string.Format(Resources_Strings.Import_Error_DogNotUnique, ImportService.AsRowName(row.Row), DisplayHelper.GetNameWithBirthDate(name, birthDate)));
                        result.Merge(dogResult);
                        return Task.FromResult(true); // stop the loop
                    }
                    else
                    {
                        dogsInFile.Add(nameBirthDate);
                    }
                }
            }

            return Task.FromResult(false);
        });


        return result;
    }

    /// <summary>
    /// Import references must be unique across all rows and all membership categories together.
    /// Empty references are skipped, and the first repeat stops the loop with a message naming the
    /// row and the reference.
    /// </summary>
    private async Task<ImportResult> ValidateMembershipsUnicity()
    {
        List<string> associatedMembershipsCategoryNames = FileExplorerService.AssociatedOptionalMembershipCategoryNames;

        //Find the columns to validate
        IEnumerable<AssociatedColumn> importReferenceColumns = AssociatedColumns.Where(associatedColumn =>
                        associatedMembershipsCategoryNames.Contains(associatedColumn.SupportedColumn.CategoryName)
                        && associatedColumn.SupportedColumn.FieldLabel == Resources_Strings.FieldLabel_Memberships_ImportReference);

        ImportResult result = ImportResult.Success();
        // The comparer is ordinal and case-insensitive, so "ab" and "AB" count as the same
        // reference.
        HashSet<string> importReferences = new(StringComparer.OrdinalIgnoreCase);

        await FileReaderService.ForeachRowAsync(row =>
        {
            foreach (AssociatedColumn importReferenceColumn in importReferenceColumns)
            {
                string? importReference = FileReaderService.GetDisplayText(row, importReferenceColumn.FileColumn);
                if (string.IsNullOrWhiteSpace(importReference))
                    continue;

                // HashSet.Add returns false when the reference is already present, which is the
                // repeat case.
                if (!importReferences.Add(importReference))
                {
                    ImportResult membershipResult = ImportResult.Fail(string.Format(
                        Resources_Strings.Import_Error_MembershipNotUnique,
                        ImportService.AsRowName(row.Row),
                        importReference));
                    result.Merge(membershipResult);
                    return Task.FromResult(true); // stop the loop
                }
            }

            return Task.FromResult(false);
        });


        return result;
    }

    /// <summary>
    /// Groups the infos by membership name, with null grouped under an empty name, and returns null
    /// when the list is empty; in that case getDefaultActivityNames is never called. The default
    /// activity names are listed one per line, each prefixed with "- ".
    /// </summary>
    public async Task<ErrorWarning?> BuildDefaultActivitiesWarningAsync(List<ImportMembershipInfo> membershipInfos, Func<Task<List<string>>> getDefaultActivityNames)
    {
        List<IGrouping<string, ImportMembershipInfo>> membershipsWithDefaultActivities = membershipInfos
            .GroupBy(info => info.MembershipName ?? string.Empty)
            .ToList();
        if (membershipsWithDefaultActivities.Count == 0)
            return null;

        List<string> defaultActivityNames = await getDefaultActivityNames();
        // The singular wording applies only to one membership on one row; that case passes the
        // membership name and the row name. Otherwise the row argument is empty and the name
        // argument is the multi-line summary, for example when two rows share one membership.
        bool isSingleMembershipActivityDefaulted = membershipsWithDefaultActivities.Count == 1
            && membershipsWithDefaultActivities[0].Count() == 1;
        string warningMessage = isSingleMembershipActivityDefaulted
            ? Resources_Strings.Import_Warning_DefaultMembershipActivitiesSingularFormat
            : Resources_Strings.Import_Warning_DefaultMembershipActivitiesPluralFormat;
        string membershipNamesWithDefaultActivities = isSingleMembershipActivityDefaulted
            ? membershipsWithDefaultActivities[0].Key ?? ""
            : FormatMembershipsWithDefaultActivitiesSummary(membershipsWithDefaultActivities);
        string rowNameWithDefaultActivities = isSingleMembershipActivityDefaulted
            ? membershipsWithDefaultActivities[0].First().RowName ?? ""
            : string.Empty;

        return ErrorWarning.Warning(string.Format(
            warningMessage,
            membershipNamesWithDefaultActivities,
            rowNameWithDefaultActivities,
            string.Join(Environment.NewLine, defaultActivityNames.Select(name => "- " + name))));
    }

    /// <summary>
    /// Returns an HTML warning listing at most three new clients without a dog. The await on a
    /// completed task keeps the async signature while all the work is synchronous. Returns null for
    /// a null or empty list.
    /// </summary>
    public async Task<ErrorWarning?> BuildNoDogForNewClientWarning(List<ImportClientInfo>? newClientsWithoutDogs, int newClientCount)
    {
        await Task.CompletedTask;
        if (newClientsWithoutDogs == null || newClientsWithoutDogs.Count == 0)
            return null;

        // Construire la liste des 3 premiers clients sur des lignes séparées
        StringBuilder clientListBuilder = new StringBuilder(string.Join(",<br/>", newClientsWithoutDogs
            .Take(3)
            .Select(clientInfo => System.Net.WebUtility.HtmlEncode($"- {clientInfo.FirstName} {clientInfo.LastName}")
                + $" {string.Format(Resources_Strings.Import_Warning_AtRow_SingularFormat, clientInfo.RowName)}")));

        // Ajouter la ligne "et X autres" si nécessaire
        if (newClientsWithoutDogs.Count > 3)
        {
            // Example: 5 clients list 3 names and then an "and 2 others" line in the plural
            // format; 4 clients use the singular format for the single remaining client.
            int others = newClientsWithoutDogs.Count - 3;
            clientListBuilder.Append($",<br/>- {string.Format(others > 1 ? Resources_Strings.Import_Warning_AndOther_PluralFormat : Resources_Strings.Import_Warning_AndOther_SingularFormat, others)}");
        }

        // Construire le message complet avec des listes
        string warningMessage = string.Format(
            Resources_Strings.Import_Warning_NoDogWarningHtmlFormat,
            newClientsWithoutDogs.Count,
            newClientCount,
            clientListBuilder.ToString());

        // The second argument carries the total count of clients without a dog, not only the three
        // that are displayed.
        return ErrorWarning.WarningHtml(warningMessage, new FamilyNoDog(newClientsWithoutDogs.Count));
    }

    /// <summary>
    /// Same construction as BuildNoDogForNewClientWarning, applied to new clients without a
    /// membership and using the membership warning format.
    /// </summary>
    public async Task<ErrorWarning?> BuildNoMembershipForNewClientWarning(List<ImportClientInfo>? newClientsWithoutMemberships, int newClientCount)
    {
        await Task.CompletedTask;
        if (newClientsWithoutMemberships == null || newClientsWithoutMemberships.Count == 0)
            return null;

        // Construire la liste des 3 premiers clients sur des lignes séparées
        StringBuilder clientListBuilder = new StringBuilder(string.Join(",<br/>", newClientsWithoutMemberships
            .Take(3)
            .Select(clientInfo => System.Net.WebUtility.HtmlEncode($"- {clientInfo.FirstName} {clientInfo.LastName}")
                + $" {string.Format(Resources_Strings.Import_Warning_AtRow_SingularFormat, clientInfo.RowName)}")));

        // Ajouter la ligne "et X autres" si nécessaire
        if (newClientsWithoutMemberships.Count > 3)
        {
            // Example: 6 clients show 3 names and then "and 3 others" in the plural format;
            // exactly 4 use the singular format.
            int others = newClientsWithoutMemberships.Count - 3;
            clientListBuilder.Append($",<br/>- {string.Format(others > 1 ? Resources_Strings.Import_Warning_AndOther_PluralFormat : Resources_Strings.Import_Warning_AndOther_SingularFormat, others)}");
        }

        // Construire le message complet avec des listes
        string warningMessage = string.Format(
            Resources_Strings.Import_Warning_NoMembershipWarningHtmlFormat,
            newClientsWithoutMemberships.Count,
            newClientCount,
            clientListBuilder.ToString());

        return ErrorWarning.WarningHtml(warningMessage, new FamilyNoMembership(newClientsWithoutMemberships.Count));
    }

    /// <summary>
    /// Builds one line per membership group, "- name, rows", up to maxDisplayedGroups lines,
    /// followed by an "and N others" line for the rest. Within a group, at most
    /// maxDisplayedLinesPerGroup row names are joined with commas and a literal "..." is added when
    /// more exist. The singular row format is used only when the group has exactly one row.
    /// </summary>
    public static string FormatMembershipsWithDefaultActivitiesSummary(List<IGrouping<string, ImportMembershipInfo>> membershipsWithDefaultActivities, int maxDisplayedGroups = 3, int maxDisplayedLinesPerGroup = 3)
    {
        var membershipsWithDefaultActivityStrings = membershipsWithDefaultActivities
            .Select(group =>
            {
                List<string> rowsForCurrentMembership = group.Select(info => info.RowName ?? "").ToList();
                IEnumerable<string> rowsLine = rowsForCurrentMembership.Take(maxDisplayedLinesPerGroup);
                string rowsInformation = string.Format(rowsForCurrentMembership.Count == 1 ? Resources_Strings.Import_Warning_AtRow_SingularFormat : Resources_Strings.Import_Warning_AtRow_PluralFormat, string.Join(",", rowsLine)) + (rowsForCurrentMembership.Count > maxDisplayedLinesPerGroup ? "..." : "");
                return $"- {group.Key}, {rowsInformation}";
            })
            .ToList();

        // Example with the defaults and 5 groups: 3 group lines are kept and hiddenGroups is 2, so
        // the plural "and others" format is appended; with 4 groups it would be 1 and use the
        // singular format.
        List<string> displayedMembershipsWithDefaultActivityStrings = membershipsWithDefaultActivityStrings.Take(maxDisplayedGroups).ToList();
        int hiddenGroups = membershipsWithDefaultActivityStrings.Count - displayedMembershipsWithDefaultActivityStrings.Count;
        if (hiddenGroups > 0)
            displayedMembershipsWithDefaultActivityStrings.Add("- " + string.Format(hiddenGroups > 1 ? Resources_Strings.Import_Warning_AndOther_PluralFormat : Resources_Strings.Import_Warning_AndOther_SingularFormat, hiddenGroups));

        // Lines are joined with Environment.NewLine, not HTML breaks, so this text fits the plain
        // Warning used by BuildDefaultActivitiesWarningAsync.
        return string.Join(Environment.NewLine, displayedMembershipsWithDefaultActivityStrings);
    }
}
