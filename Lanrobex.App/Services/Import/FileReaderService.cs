/*
 * Reads an imported worksheet row by row and turns its cells into typed values: dates, yes/no
 * flags, enum values, e-mails, phones, breeds, levels and membership activities. Each Try* method
 * returns true with a null value for an empty cell. It returns false with the cell's raw text (or
 * a formatted message for membership activities) when the text cannot be read. Each Get* method
 * wraps its Try* method and drops the error. Text is compared through Matches, so case, accents
 * and surrounding spaces don't matter. Reference lists are fetched through IoC on first use and
 * then kept for the life of the reader: breeds once, and levels and activities once per
 * organisation id.
 */
using System.Globalization;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using Syncfusion.XlsIO;

namespace Lanrobex.App.Services.Import;

/// <summary>
/// Reads the cells of the imported worksheet: the data rows (under the header row) and the typed value of a cell,
/// checking its format (Try* methods give the error to show for a cell that cannot be read).
/// </summary>
public class FileReaderService
{
    // Separators of the activities of a membership cell: "Activity 1=10; Activity 2=Unlimited" (one per line is accepted too)
    private static readonly char[] MembershipActivitySeparators = { ';', '\n', '\r' };
    /// <summary>
    /// The name/count split uses a limit of 2, so only the first '=' separates them: "Agility=1=2"
    /// gives the name "Agility" and the count "1=2", which then fails to parse.
    /// </summary>
    private const char MembershipActivityUnitCountSeparator = '=';

    /// <summary>
    /// Each entry is compared through Matches, so "YES", " Oui " and "X" all read as true. A lone
    /// "x" marks true, but no mark stands for false: leaving the cell empty gives null, not false.
    /// </summary>
    private static readonly string[] TrueValues = { "true", "1", "yes", "oui", "vrai", "x" };
    private static readonly string[] FalseValues = { "false", "0", "no", "non", "faux" };

    /// <summary>
    /// Set once in the constructor; every row handed to ForeachRowAsync comes from this sheet.
    /// </summary>
    private readonly IWorksheet worksheet;

    /// <summary>
    /// Null until GetBreedsAsync first runs, then holds the full breed list for the rest of this
    /// reader's life.
    /// </summary>
    private List<BreedEntity> breeds;
    /// <summary>
    /// Each organisation's list is fetched on its first request and reused afterwards. Levels or
    /// activities changed after that point are not seen by this reader.
    /// </summary>
    private readonly Dictionary<Guid, List<LevelEntity>> levelsByOrganisationId = new();
    private readonly Dictionary<Guid, List<ActivityEntity>> activitiesByOrganisationId = new();

    public FileReaderService(IWorksheet worksheet)
    {
        // A reader cannot exist without a sheet, so a null argument fails here rather than at the
        // first row.
        this.worksheet = worksheet ?? throw new ArgumentNullException(nameof(worksheet));
    }

    /// <summary>
    /// Runs <paramref name="action"/> on each data row (the first row holds the column names); stops when it returns true.
    /// </summary>
    public async Task ForeachRowAsync(Func<IRange, Task<bool>> action)
    {
        // Skip(1) leaves out the header row, so the action never receives the column names.
        foreach (IRange row in worksheet.Rows.Skip(1))
        {
            // Blank rows are passed over without calling the action, so an empty line between data
            // rows neither stops the loop nor reaches the caller.
            if (row.IsBlank) { continue; }

            // Returning true from the action ends the walk; later rows are not visited at all.
            if (await action(row)) { break; }
        }
    }

    #region Text

    public static IRange GetCell(IRange row, FileColumn fileColumn)
    {
        // row.Row is this range's row number in the sheet, so the cell is addressed by absolute
        // row and column in the worksheet, not relative to the row range.
        return row[row.Row, fileColumn.Index];
    }

    /// <summary>
    /// The text of the cell, trimmed; null when the cell is empty.
    /// </summary>
    public static string GetDisplayText(IRange row, FileColumn fileColumn)
    {
        // A null column reads the same as an empty cell for every caller that goes through this
        // method.
        if (fileColumn is null) { return null; }

        // A cell holding only spaces trims to "" and is then returned as null, like an empty one.
        string text = GetCell(row, fileColumn).DisplayText?.Trim();
        return string.IsNullOrEmpty(text) ? null : text;
    }

    private static bool Matches(string text, string value)
    {
        // An empty or whitespace value never matches, so an enum label, breed name or level name
        // that is blank can never be picked. Both sides go through the same Trim and
        // ToLowerNoAccent, so whatever that extension folds is folded on both sides.
        return !string.IsNullOrWhiteSpace(value) && text.Trim().ToLowerNoAccent() == value.Trim().ToLowerNoAccent();
    }

    #endregion

    #region Dates

    public static DateTime? GetDateTime(IRange row, FileColumn fileColumn)
    {
        // An empty cell and an unreadable one both come back as null here; only TryGetDateTime
        // tells them apart.
        return TryGetDateTime(row, fileColumn, out DateTime? value, out _) ? value : null;
    }

    public static bool TryGetDateTime(IRange row, FileColumn fileColumn, out DateTime? value, out string errorMessage)
    {
        value = null;
        errorMessage = null;

        IRange cell = GetCell(row, fileColumn);
        // An empty cell is valid and yields no date.
        if (cell.IsBlank) { return true; }

        // A cell already typed as a date in the sheet is taken as is, ahead of any text parsing.
        if (cell.HasDateTime)
        {
            value = cell.DateTime;
            return true;
        }

        if (cell.HasNumber)
        {
            // A plain number is read as an OLE Automation date serial; its fractional part becomes
            // the time of day.
            value = DateTime.FromOADate(cell.Number);
            return true;
        }

        // The text is tried three ways, first success wins: the app's date format loosened to
        // single-digit day and month, then a free parse in the known culture, then a free parse in
        // the invariant culture.
        string text = GetDisplayText(row, fileColumn);
        // "d" and "M" read a day or month with or without its leading zero
        if (DateTime.TryParseExact(text, Resources_Strings.Generic_DateFormat.Replace("dd", "d").Replace("MM", "M"), ResourceTools.GetKnownCulture(), DateTimeStyles.None, out DateTime date)
            || DateTime.TryParse(text, ResourceTools.GetKnownCulture(), DateTimeStyles.None, out date)
            || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
        {
            value = date;
            return true;
        }

        // The error is the unreadable text itself, for the caller to show next to the cell.
        errorMessage = text;
        return false;
    }

    #endregion

    #region Booleans

    public bool? GetBoolean(IRange row, FileColumn fileColumn)
    {
        // Null covers both an empty cell and an unrecognised word.
        return TryGetBoolean(row, fileColumn, out bool? value, out _) ? value : null;
    }

    /// <summary>
    /// Reads a yes/no cell (TRUE/FALSE, 1/0, yes/no, oui/non); an empty cell gives null.
    /// </summary>
    public static bool TryGetBoolean(IRange row, FileColumn fileColumn, out bool? value, out string errorMessage)
    {
        value = null;
        errorMessage = null;

        string text = GetDisplayText(row, fileColumn);
        // Empty means "not given": valid, with no value.
        if (text is null) { return true; }

        // The two lists share no word, so checking true first never hides a false.
        if (TrueValues.Any(trueValue => Matches(text, trueValue))) { value = true; return true; }
        if (FalseValues.Any(falseValue => Matches(text, falseValue))) { value = false; return true; }

        // Anything outside both lists is rejected with the text as the error, for example "maybe".
        errorMessage = text;
        return false;
    }

    #endregion

    #region Enums (label of the current culture, or name)

    /// <summary>
    /// The cell matches either the label from getLabel or the enum member's name. Values are tried
    /// in declaration order, so if two members share a label the first one declared wins.
    /// </summary>
    private static bool TryGetEnum<TEnum>(IRange row, FileColumn fileColumn, Func<TEnum, string> getLabel, out TEnum? value, out string errorMessage) where TEnum : struct, System.Enum
    {
        value = null;
        errorMessage = null;

        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return true; }

        foreach (TEnum enumValue in System.Enum.GetValues<TEnum>())
        {
            // If getLabel returns null or blank for a member, that member can still be matched by
            // its name.
            if (Matches(text, getLabel(enumValue)) || Matches(text, enumValue.ToString()))
            {
                value = enumValue;
                return true;
            }
        }

        errorMessage = text;
        return false;
    }

    /// <summary>
    /// Thin wrapper: invalid text becomes null, like an empty cell.
    /// </summary>
    public GenderEnum? GetGender(IRange row, FileColumn fileColumn)
    {
        return TryGetGender(row, fileColumn, out GenderEnum? value, out _) ? value : null;
    }

    public static bool TryGetGender(IRange row, FileColumn fileColumn, out GenderEnum? value, out string errorMessage)
    {
        // The label comes from the GetLabel extension of the enum, which is what a cell in the
        // user's language is compared with.
        return TryGetEnum(row, fileColumn, (GenderEnum gender) => gender.GetLabel(), out value, out errorMessage);
    }

    public OriginEnum? GetOrigin(IRange row, FileColumn fileColumn)
    {
        return TryGetOrigin(row, fileColumn, out OriginEnum? value, out _) ? value : null;
    }

    public static bool TryGetOrigin(IRange row, FileColumn fileColumn, out OriginEnum? value, out string errorMessage)
    {
        return TryGetEnum(row, fileColumn, (OriginEnum origin) => origin.GetLabel(), out value, out errorMessage);
    }

    public CivilityEnum? GetCivility(IRange row, FileColumn fileColumn)
    {
        return TryGetCivility(row, fileColumn, out CivilityEnum? value, out _) ? value : null;
    }

    public static bool TryGetCivility(IRange row, FileColumn fileColumn, out CivilityEnum? value, out string errorMessage)
    {
        return TryGetEnum(row, fileColumn, (CivilityEnum civility) => civility.GetLabel(), out value, out errorMessage);
    }

    #endregion

    #region Contact

    public string GetEmailNormalized(IRange row, FileColumn fileColumn)
    {
        return TryGetEmailNormalized(row, fileColumn, out string email, out _) ? email : null;
    }

    /// <summary>
    /// Validation uses the DataAnnotations EmailAddressAttribute; only text it accepts is kept.
    /// </summary>
    public static bool TryGetEmailNormalized(IRange row, FileColumn fileColumn, out string email, out string errorMessage)
    {
        email = null;
        errorMessage = null;

        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return true; }

        if (!new System.ComponentModel.DataAnnotations.EmailAddressAttribute().IsValid(text))
        {
            errorMessage = text;
            return false;
        }

        email = text.ToLowerInvariant();
        return true;
    }

    public string GetPhoneNormalized(IRange row, FileColumn fileColumn, string isoCountryCode)
    {
        return TryGetPhoneNormalized(row, fileColumn, isoCountryCode, out string phone, out _) ? phone : null;
    }

    /// <summary>
    /// Reads a phone number possible in the country of the organisation (three-letter ISO code).
    /// </summary>
    public static bool TryGetPhoneNormalized(IRange row, FileColumn fileColumn, string isoCountryCode, out string phone, out string errorOrComment)
    {
        phone = null;
        errorOrComment = null;

        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return true; }

        // Validity is judged for the given country, so the same digits can pass for one
        // organisation and fail for another.
        if (!PhoneHelper.IsValidNumber(text, isoCountryCode))
        {
            errorOrComment = text;
            return false;
        }

        // The stored number is PhoneHelper's normalised form, while a failure reports the text as
        // typed.
        phone = PhoneHelper.Normalize(text);
        return true;
    }

    #endregion

    #region Reference and organisation data

    private async Task<List<BreedEntity>> GetBreedsAsync()
    {
        // The ??= keeps the first loaded list, so the breed service is asked once per reader, not
        // once per row.
        return breeds ??= await IoC.Resolve<IReferenceDataService>().GetAllBreedsAsync();
    }

    public async Task<BreedEntity> GetBreedAsync(IRange row, FileColumn fileColumn)
    {
        return (await TryGetBreedAsync(row, fileColumn)).Breed;
    }

    /// <summary>
    /// The breed named in the cell (French or English name).
    /// </summary>
    public async Task<(bool Valid, BreedEntity Breed, string ErrorMessage)> TryGetBreedAsync(IRange row, FileColumn fileColumn)
    {
        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return (true, null, null); }

        // The first breed whose French or English name matches is taken; an unknown name returns
        // the text as the error.
        BreedEntity breed = (await GetBreedsAsync()).FirstOrDefault(o => Matches(text, o.NameFr) || Matches(text, o.NameEn));
        return breed is null ? (false, null, text) : (true, breed, null);
    }

    private async Task<List<LevelEntity>> GetLevelsAsync(Guid organisationId)
    {
        if (!levelsByOrganisationId.TryGetValue(organisationId, out List<LevelEntity> levels))
        {
            // Deleted levels are left out, so a cell naming one reads as unknown.
            levels = await IoC.Resolve<IOrganisationDataService>().GetAllLevelsAsync(new LevelFilter { OrganisationId = organisationId, IncludeDeleted = false });
            levelsByOrganisationId[organisationId] = levels;
        }
        return levels;
    }

    public async Task<LevelEntity> GetLevelAsync(IRange row, FileColumn fileColumn, Guid organisationId)
    {
        return (await TryGetLevelAsync(row, fileColumn, organisationId)).Level;
    }

    /// <summary>
    /// The level of the organisation named in the cell.
    /// </summary>
    public async Task<(bool Valid, LevelEntity Level, string CommentOrError)> TryGetLevelAsync(IRange row, FileColumn fileColumn, Guid organisationId)
    {
        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return (true, null, null); }

        // Only the level's Name is compared; the first match in the service's order wins.
        LevelEntity level = (await GetLevelsAsync(organisationId)).FirstOrDefault(o => Matches(text, o.Name));
        return level is null ? (false, null, text) : (true, level, null);
    }

    private async Task<List<ActivityEntity>> GetActivitiesAsync(Guid organisationId)
    {
        if (!activitiesByOrganisationId.TryGetValue(organisationId, out List<ActivityEntity> activities))
        {
            // Deleted activities are left out, but disabled ones stay, so a cell may name an
            // activity the defaults would skip.
            activities = await IoC.Resolve<IOrganisationDataService>().GetAllActivitiesAsync(new ActivityFilter { OrganisationId = organisationId, IncludeDeleted = false });
            activitiesByOrganisationId[organisationId] = activities;
        }
        return activities;
    }

    public async Task<ImportMembershipActivities> GetMembershipActivitiesAsync(IRange row, FileColumn fileColumn, Guid organisationId)
    {
        return (await TryGetMembershipActivitiesAsync(row, fileColumn, organisationId)).Activities;
    }

    /// <summary>
    /// The activities of a membership cell: "activity=unit count" separated by ';' or new lines, the unit count being
    /// a number or "unlimited" (or nothing). An empty cell gives null.
    /// </summary>
    public async Task<(bool Valid, ImportMembershipActivities Activities, string CommentOrError)> TryGetMembershipActivitiesAsync(IRange row, FileColumn fileColumn, Guid organisationId)
    {
        string text = GetDisplayText(row, fileColumn);
        if (text is null) { return (true, null, null); }

        List<ActivityEntity> activities = await GetActivitiesAsync(organisationId);
        var result = new ImportMembershipActivities();

        // Empty pieces from doubled separators or line ends are dropped. For example
        // "Agility=10;;\r\nObedience" gives the pieces "Agility=10" and "Obedience".
        foreach (string part in text.Split(MembershipActivitySeparators, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            string[] nameAndUnitCount = part.Split(MembershipActivityUnitCountSeparator, 2, StringSplitOptions.TrimEntries);

            // The name is compared with each activity's Name; the first match wins.
            ActivityEntity activity = activities.FirstOrDefault(o => Matches(nameAndUnitCount[0], o.Name));
            if (activity is null)
            {
                // One unknown name rejects the whole cell. No partial list is returned, and pieces
                // after it are not examined.
                return (false, null, string.Format(Resources_Strings.Import_Error_MembershipNameNotFound, nameAndUnitCount[0]));
            }

            // A piece with no '=' has a single element, so its unit count stays null, which means
            // unlimited.
            string unitCountText = nameAndUnitCount.Length > 1 ? nameAndUnitCount[1] : null;
            int? unitCount = null;
            // Both an empty count ("Agility=") and the localised "unlimited" word leave the count
            // null.
            if (!string.IsNullOrEmpty(unitCountText) && !Matches(unitCountText, Resources_Strings.Generic_Unlimited_M_Singular))
            {
                // Parsing is invariant and integer-only, so "10" gives 10, while "1.5", "ten" and
                // "-1" reject the cell with the whole piece in the message.
                if (!int.TryParse(unitCountText, NumberStyles.Integer, CultureInfo.InvariantCulture, out int count) || count < 0)
                {
                    return (false, null, string.Format(Resources_Strings.Import_Error_MembershipUnitCount, part));
                }
                unitCount = count;
            }

            // Pieces are added in cell order and not merged: naming the same activity twice adds
            // two entries.
            result.Activities.Add(new ImportMembershipActivity(activity.Id, unitCount));
        }

        // A cell made only of separators yields a valid, empty activity list, not null.
        return (true, result, null);
    }

    /// <summary>
    /// The activities given to a membership whose activities are not in the file: every enabled activity of the
    /// organisation, unlimited.
    /// </summary>
    public async Task<ImportMembershipActivities> GetDefaultMembershipActivitiesAsync(Guid organisationId)
    {
        var result = new ImportMembershipActivities();
        // Unlike a parsed cell, only enabled activities are given, each with a null (unlimited)
        // count.
        foreach (ActivityEntity activity in (await GetActivitiesAsync(organisationId)).Where(o => o.IsEnabled))
        {
            result.Activities.Add(new ImportMembershipActivity(activity.Id, null));
        }
        return result;
    }

    public async Task<List<string>> GetDefaultMembershipActivityNamesAsync(Guid organisationId)
    {
        // Uses the same cached list and filter as GetDefaultMembershipActivitiesAsync, so the
        // names line up with the activities that method returns.
        return (await GetActivitiesAsync(organisationId)).Where(o => o.IsEnabled).Select(o => o.Name).ToList();
    }

    #endregion
}
