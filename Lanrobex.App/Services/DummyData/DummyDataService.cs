/*
 * Builds a sample import table of three fictitious clients with their dogs and memberships, and
 * gives the explanatory comment for each import column. CreateDummyDataTableAsync takes its column
 * layout from ImportService.BuildSupportedColumns, sized by the two constants, and then fills one
 * row per client through CreateDummyRowAsync. Client fields and dog fields come from ResourceTools
 * lookups keyed by client or dog number. Membership fields come from the Dummy resources combined
 * with the organisation's activities. Levels and activities are read through services resolved
 * from IoC, using the organisation of the saved account, so results depend on the current
 * organisation's data.
 */
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Account;
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using System.Data;

namespace Lanrobex.App.Services.DummyData;

/// <summary>
/// Holds no instance state of its own; every service is resolved from IoC at the moment it is used.
/// </summary>
public class DummyDataService: IDummyDataService
{
    #region Constants

    /// <summary>
    /// Number of dog column groups built into the table; it must be at least the largest dog count
    /// GetDummyDogNumbers returns (2, for client 2), or writing to a "Dog N" column that was never
    /// created fails.
    /// </summary>
    public const int DummyData_MaxDogCount = 2;
    /// <summary>
    /// Number of membership column groups; client 1 receives memberships 1 and 2, so this must stay
    /// at 2 or more.
    /// </summary>
    public const int DummyData_MaxMembershipCount = 2;

    #endregion
    
    #region Properties
    
    /// <summary>
    /// Resolved again on every access rather than cached, so it follows whatever is registered in
    /// IoC at call time.
    /// </summary>
    private IOrganisationDataService OrganisationDataService => IoC.Resolve<IOrganisationDataService>();
    
    #endregion

    #region Methods
    
    public async Task<DataTable> CreateDummyDataTableAsync()
    {
        DataTable dataTable = new();
        // The same builder defines the real import columns, so the sample table has exactly the
        // layout an import expects, with two dog groups and two membership groups.
        List<SupportedColumn> supportedColumns = ImportService.BuildSupportedColumns(DummyData_MaxDogCount, DummyData_MaxMembershipCount);
        // DateTime columns keep their type so dates stay typed values; every other column,
        // booleans included, is typed string, which is why booleans are written through
        // GetDummyBoolAsStringFor.
        dataTable.Columns.AddRange(supportedColumns.Select(supportedColumn => new DataColumn(
            supportedColumn.FullName, supportedColumn.ColumnType != typeof(DateTime) ? typeof(string) : supportedColumn.ColumnType)).ToArray());
        
        // Exactly three sample clients are produced; GetDummyDogNumbers and
        // GetDummyMembershipNumbers only map client numbers 1 to 3, and any other number gets no
        // dogs or memberships.
        for(int dummyClientNumber = 1; dummyClientNumber <= 3; dummyClientNumber++)
        {
            // The row is created against this table's schema but only attached by Rows.Add, after
            // every field has been filled.
            DataRow dummyRow = await CreateDummyRowAsync(dataTable, dummyClientNumber);
            dataTable.Rows.Add(dummyRow);
        }
        
        return dataTable;
    }

    /// <summary>
    /// Fills one detached row for a client: client fields first, then one column group per dog,
    /// then one per membership. Columns the client does not use keep the row's default value, which
    /// is DBNull for these columns.
    /// </summary>
    private async Task<DataRow> CreateDummyRowAsync(DataTable dataTable, int dummyClientNumber)
    {
        DataRow dataRow = dataTable.NewRow();
        
        // Resource keys are written for client 1 and the client number is passed next to them, so
        // the per-client value is chosen inside ResourceTools; every value goes through
        // HandleDbNull before it is stored.
        dataRow[Resources_Strings.FieldLabel_Clients_Address1] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Address1", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_Address2] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Address2", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_Address3] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Address3", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_AddressComplement] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_AddressComplement", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_AddressComment] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_AddressComment", dummyClientNumber));
        // Birth date is fetched as a DateTime to match the DateTime column kept by the schema step
        // above.
        dataRow[Resources_Strings.FieldLabel_Clients_BirthDate] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyDateTimeFor("Client1_BirthDate", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_City] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_City", dummyClientNumber));
        // The resource holds a database code; it is converted to CivilityEnum and written as that
        // enum's label, so the sample shows the text a user would type.
        dataRow[Resources_Strings.FieldLabel_Clients_Civility] = DataTableHelper.HandleDbNull(
            ResourceTools.GetDummyStringFor("Client1_CivilityCode", dummyClientNumber)
                .ConvertFromDbCodeSafe<CivilityEnum>().GetLabel());
        dataRow[Resources_Strings.FieldLabel_Clients_ContactComment] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_ContactComment", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_Email] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Email", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_ExternalId] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_ExternalId", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_FirstName] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_FirstName", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_LastName] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_LastName", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_Phone1] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Phone1", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_Phone2] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_Phone2", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_PrivateComment] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_PrivateComment", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Clients_ZipCode] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Client1_ZipCode", dummyClientNumber));
        // Registration date is derived from a delay in days rather than stored as a date, so the
        // sample stays relative to when it is generated.
        dataRow[Resources_Strings.FieldLabel_Clients_RegistrationDate] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyDateTimeFromDelayFor("Client1_RegistrationDateDelayInDays", dummyClientNumber));
        dataRow[Resources_Strings.FieldLabel_Archived] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Client1_Archived", dummyClientNumber));
        
        // The column position is kept apart from the dog number: for client 2, dogs 2 and 3 are
        // written into the "Dog 1" and "Dog 2" groups.
        int dogColumnNumber = 1;
        foreach (int dogNumber in GetDummyDogNumbers(dummyClientNumber))
        {
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Name)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_Name", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_AggressiveConspecific)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_AggressiveConspecific", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_AggressiveHuman)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_AggressiveHuman", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Reactive)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_Reactive", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_BehaviorComment)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_BehaviorComment", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_BirthDate)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyDateTimeFor("Dog1_BirthDate", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Breed)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_BreedLabel", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_BreedSecondary)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_BreedSecondaryLabel", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Fearful)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_Fearful", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Gender)] = DataTableHelper.HandleDbNull(
                ResourceTools.GetDummyStringFor("Dog1_GenderCode", dogNumber)
                    .ConvertFromDbCodeSafe<GenderEnum>().GetLabel());
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_GeneralComment)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_GeneralComment", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_IsNeutered)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_IsNeutered", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_LicenseChecked)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_LicenseChecked", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_VaccineChecked)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_VaccineChecked", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_VeterinaryName)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyStringFor("Dog1_VeterinaryName", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_WorkWithMuzzle)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_WorkWithMuzzle", dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_Origin)] = DataTableHelper.HandleDbNull(
                ResourceTools.GetDummyStringFor("Dog1_OriginCode", dogNumber)
                    .ConvertFromDbCodeSafe<OriginEnum>().GetLabel());
            // Level is resolved against the organisation's live levels, so this call reads from
            // the service once per dog.
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Dogs_CurrentDogLevel)] = DataTableHelper.HandleDbNull(await GetDummyLevelAsStringFor(dogNumber));
            dataRow[GetDogColumnName(dogColumnNumber, Resources_Strings.FieldLabel_Archived)] = DataTableHelper.HandleDbNull(ResourceTools.GetDummyBoolAsStringFor("Dog1_Archived", dogNumber));
            
            dogColumnNumber++;
        }
        
        // The final order comes from the name comparer; because OrderBy is stable, the
        // enabled-first order only decides between activities the comparer ranks equal.
        // GetMembershipActivitiesCommentAsync uses the same ordering, so index 0 and index 1 name
        // the same activities in both places.
        List<ActivityEntity> allActivities =
            (await OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter { IncludeDeleted = false }))
                .OrderByDescending(o => o.IsEnabled)
                .OrderBy(o => o.Name, new GroupIndividualWalkActivityNameComparer())
                .ToList();
        
        // As with dogs, the membership column position is separate from the membership number;
        // client 1 fills "Membership 1" and "Membership 2" from memberships 1 and 2.
        int membershipColumnNumber = 1;
        foreach (int membershipNumber in GetDummyMembershipNumbers(dummyClientNumber))
        {
            (string? membershipName, string? importReference, DateTime? startDate, DateTime? endDate, string? activityNamesFormat) = GetDummyMembership(membershipNumber, allActivities);
            
            dataRow[GetMembershipColumnName(membershipColumnNumber, Resources_Strings.FieldLabel_Memberships_Name)] = DataTableHelper.HandleDbNull(membershipName);
            dataRow[GetMembershipColumnName(membershipColumnNumber, Resources_Strings.FieldLabel_Memberships_ImportReference)] = DataTableHelper.HandleDbNull(importReference);
            dataRow[GetMembershipColumnName(membershipColumnNumber, Resources_Strings.FieldLabel_Memberships_StartDate)] = DataTableHelper.HandleDbNull(startDate);
            dataRow[GetMembershipColumnName(membershipColumnNumber, Resources_Strings.FieldLabel_Memberships_EndDate)] = DataTableHelper.HandleDbNull(endDate);
            dataRow[GetMembershipColumnName(membershipColumnNumber, Resources_Strings.FieldLabel_Memberships_Activities)] = DataTableHelper.HandleDbNull(activityNamesFormat);
            
            membershipColumnNumber++;
        }
        
        return dataRow;
    }

    /// <summary>
    /// Returns name, import reference, start, end and formatted activities for sample memberships 1
    /// to 4. Any other number returns all nulls, which leaves that membership's columns empty.
    /// </summary>
    private (string? MembershipName, string? ImportReference, DateTime? StartDateTime, DateTime? EndDateTime, string? ActivityNamesFormat) GetDummyMembership(int membershipNumber, List<ActivityEntity> allActivities)
    {
        // With two or fewer activities no membership is produced, so every membership column stays
        // empty instead of reading from allActivities.
        if (allActivities.Count <= 2)
        {
            return (null, null, null, null, null);
        }
        
        // Start date is today plus a signed day offset read from a resource string; int.Parse
        // throws if that resource is not an integer.
        Func<string, DateTime> startDateTimeFunc = (offsetString) => DateTime.Today.AddDays(int.Parse(offsetString));
        // Days are added before months, and with month ends the order matters: from 31 January,
        // adding 0 days and then 1 month gives the last day of February.
        Func<string, string, DateTime> endDateTimeFunc = (offsetString, durationInMonthsString) =>
        {
            DateTime output = DateTime.Today;
            output = output.AddDays(int.Parse(offsetString));
            output = output.AddMonths(int.Parse(durationInMonthsString));
            return output;
        };
        // Import reference is always null, so the sample never fills that column.
        Func<string?> importReferenceFunc = () => null;
        
        switch (membershipNumber)
        {
            case 1:
                // Membership 1 uses the name resource unchanged and grants the first activity with
                // the unlimited label as its count.
                return (Dummy.Membership1_Name, importReferenceFunc(), 
                    startDateTimeFunc(Dummy.Membership1_StartDateOffsetInDaysFromToday),
                    endDateTimeFunc(Dummy.Membership1_StartDateOffsetInDaysFromToday,
                        Dummy.Membership1_DurationInMonths),
                    string.Format(Dummy.Memberships_ActivitiesFormat,
                        allActivities[0].Name, Resources_Strings.Generic_Unlimited_M_Singular) ?? "");
            case 2:
                // Membership 2 builds its name from the second activity and grants that activity a
                // fixed unit count taken from a resource.
                return (string.Format(Dummy.Membership2_NameFormat, allActivities[1].Name),
                    importReferenceFunc(), 
                    startDateTimeFunc(Dummy.Membership2_StartDateOffsetInDaysFromToday),
                    endDateTimeFunc(Dummy.Membership2_StartDateOffsetInDaysFromToday,
                        Dummy.Membership2_DurationInMonths),
                    string.Format(Dummy.Memberships_ActivitiesFormat,
                        allActivities[1].Name, Dummy.Membership2_Activity1UnitCount) ?? "");
            case 3:
                // Membership 3 has no end date and covers both activities; its two formatted
                // activity strings are joined with no separator added here.
                return (string.Format(Dummy.Membership3_NameFormat, allActivities[0].Name, allActivities[1].Name),
                    importReferenceFunc(), 
                    startDateTimeFunc(Dummy.Membership3_StartDateOffsetInDaysFromToday),
                    null,
                    string.Format(Dummy.Memberships_ActivitiesFormat,
                        allActivities[0].Name, Dummy.Membership3_Activity1UnitCount)+
                           string.Format(Dummy.Memberships_ActivitiesFormat,
                        allActivities[1].Name, Dummy.Membership3_Activity2UnitCount));
            case 4:
                // Membership 4 is the first activity with the unlimited label, like membership 1
                // but under a formatted name.
                return (string.Format(Dummy.Membership4_NameFormat, allActivities[0].Name),
                    importReferenceFunc(), 
                    startDateTimeFunc(Dummy.Membership4_StartDateOffsetInDaysFromToday),
                    endDateTimeFunc(Dummy.Membership4_StartDateOffsetInDaysFromToday,
                        Dummy.Membership4_DurationInMonths),
                    string.Format(Dummy.Memberships_ActivitiesFormat,
                        allActivities[0].Name, Resources_Strings.Generic_Unlimited_M_Singular) ?? "");
        }
        
        // Reached only when the number is not between 1 and 4.
        return (null, null, null, null, null);
    }

    /// <summary>
    /// Picks the current level for a sample dog from the organisation's non-deleted, enabled
    /// levels, and returns null when there are none.
    /// </summary>
    private static async Task<string?> GetDummyLevelAsStringFor(int dogNumber)
    {
        // Levels are filtered by the saved account's organisation, so this method needs a saved
        // account.
        AccountEntity savedAccountEntity = await IoC.Resolve<IAccountService>().GetSavedAccountEntityAsync();
        IOrganisationDataService organisationDataService = IoC.Resolve<IOrganisationDataService>();
        List<LevelEntity> allLevels =
            (await organisationDataService.GetAllLevelsAsync(new LevelFilter
                {
                    IncludeDeleted = false,
                    IncludeDisabled = false,
                    OrganisationId = savedAccountEntity.OrganisationId
                }));

        int levelIndex = ResourceTools.GetDummyIntFor("Dog1_CurrentDogLevelIndex", dogNumber);
        // Clamps the resource index: with no levels the result is null, and an index past the end
        // falls back to the first level. For example, with two levels an index of 3 becomes 0,
        // while an index of 1 keeps the second level.
        levelIndex = allLevels.Count == 0 ? -1 : allLevels.Count <= levelIndex ? 0 : levelIndex;
        return levelIndex == -1 ? null : allLevels[levelIndex]?.Name;
    }

    /// <summary>
    /// Maps clients to sample dogs: four dogs across three clients, with client 2 owning two of
    /// them. This maximum of two must match DummyData_MaxDogCount.
    /// </summary>
    private static List<int> GetDummyDogNumbers(int dummyClientNumber)
    {
        return dummyClientNumber switch
        {
            1 => new List<int> { 1 },
            2 => new List<int> { 2, 3 },
            3 => new List<int> { 4 },
            _ => new List<int>()
        };
    }
    
    /// <summary>
    /// Maps clients to sample memberships 1 to 4; client 1 holds two, matching
    /// DummyData_MaxMembershipCount.
    /// </summary>
    private IEnumerable<int> GetDummyMembershipNumbers(int dummyClientNumber)
    {
        return dummyClientNumber switch
        {
            1 => new []{1, 2},
            2 => new []{3},
            3 => new []{4},
            _ => Array.Empty<int>()
        };
    }
    
    /// <summary>
    /// Builds the column name through SupportedColumn.GetFullName with the same "Dog N" prefix the
    /// import columns use, so the name matches a column created in CreateDummyDataTableAsync.
    /// </summary>
    private static string GetDogColumnName(int columnNumber, string fieldName)
    {
        return SupportedColumn.GetFullName($"{Resources_Strings.Generic_Dog} {columnNumber}", fieldName);
    }
    
    private static string GetMembershipColumnName(int columnNumber, string fieldName)
    {
        return SupportedColumn.GetFullName($"{Resources_Strings.Generic_Membership} {columnNumber}", fieldName);
    }
    
    /// <summary>
    /// Returns the help comment for an import column, or null when the column needs none. Only
    /// civility is compared exactly; the other checks use EndsWith so that every numbered dog or
    /// membership column shares one comment. Branches are tested in order and the first match wins.
    /// </summary>
    public async Task<string?> GetColumnCommentAsync(string columnName)
    {
        string? output = null; 
        // Compared exactly, since the civility label is a client column with no group prefix.
        if (columnName == Resources_Strings.FieldLabel_Clients_Civility)
        {
            output = Resources_Strings.Import_Comment_Civility;
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Archived) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_AggressiveConspecific) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_AggressiveHuman) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_Reactive) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_IsNeutered) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_VaccineChecked) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_LicenseChecked) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_Fearful) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_WorkWithMuzzle))
        {
            // Archived is tested here, so both the client Archived column and each dog's Archived
            // column get the boolean comment.
            output = Resources_Strings.Import_Comment_Boolean;
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_Breed) ||
                 columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_BreedSecondary))
        {
            // The breed comment is filled with the name of the reference tab in the generated
            // file.
            output = string.Format(Resources_Strings.Import_Comment_Breeds, Resources_Strings.Import_GeneratedFile_TabReferenceName);
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_CurrentDogLevel))
        {
            // Level names are read live, so this comment reflects the current organisation's
            // levels.
            output = await GetCurrentDogLevelComment();
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Dogs_Gender))
        {
            output = Resources_Strings.Import_Comment_Gender;
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Memberships_EndDate))
        {
            output = Resources_Strings.Import_Comment_MembershipEndDate;
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Memberships_ImportReference))
        {
            output = Resources_Strings.Import_Comment_MembershipImportReference;
        }
        else if (columnName.EndsWith(Resources_Strings.FieldLabel_Memberships_Activities))
        {
            output = await GetMembershipActivitiesCommentAsync();
        }
        
        return output;
    }

    /// <summary>
    /// Builds the help text for the membership activities column: two worked examples plus a
    /// bulleted list of every non-deleted activity, in the same order used when generating sample
    /// memberships.
    /// </summary>
    public async Task<string> GetMembershipActivitiesCommentAsync()
    {
        IOrganisationDataService organisationDataService = IoC.Resolve<IOrganisationDataService>();
        List<ActivityEntity> allActivitiesByIndex =
            (await organisationDataService.GetAllActivitiesAsync(new ActivityFilter { IncludeDeleted = false }))
            .OrderByDescending(o => o.IsEnabled)
            .OrderBy(o => o.Name, new GroupIndividualWalkActivityNameComparer()).ToList();
        // With no activities, or only one, the examples fall back to a placeholder name, so this
        // text can be built even when no membership sample is generated.
        string firstActivityName = allActivitiesByIndex.FirstOrDefault()?.Name ?? Resources_Strings.Import_Comment_MembershipNoActivityName;
        string secondActivityName = allActivitiesByIndex.Skip(1).FirstOrDefault()?.Name ?? Resources_Strings.Import_Comment_MembershipNoActivityName;

        // The first example gives the first activity a count of 20. The second puts the first
        // activity with a count of 3 and the second activity with the unlimited label on separate
        // lines.
        string exampleString1 = $"{string.Format(Dummy.Memberships_ActivitiesFormat, firstActivityName, "20")}";
        string exampleString2 = $"{string.Format(Dummy.Memberships_ActivitiesFormat, firstActivityName, "3")}{Environment.NewLine}{string.Format(Dummy.Memberships_ActivitiesFormat, secondActivityName, Resources_Strings.Generic_Unlimited_M_Singular)}";
        // Gives one "- name" line per activity; with no activities this is an empty string.
        string activitiesString = string.Join(Environment.NewLine, allActivitiesByIndex.Select(activity => $"- {activity.Name}"));
        // Format arguments are passed in the order first example, activity list, second example,
        // and the resource text must use placeholders 0, 1 and 2 to match.
        return string.Format(Resources_Strings.Import_Comment_MembershipActivities, exampleString1, activitiesString, exampleString2);
    }

    /// <summary>
    /// Lists the organisation's non-deleted levels, disabled ones included, while
    /// GetDummyLevelAsStringFor only picks enabled levels, so the comment can name levels the
    /// sample never uses.
    /// </summary>
    private static async Task<string?> GetCurrentDogLevelComment()
    {
        AccountEntity savedAccountEntity = await IoC.Resolve<IAccountService>().GetSavedAccountEntityAsync();
        IOrganisationDataService organisationDataService = IoC.Resolve<IOrganisationDataService>();
        List<LevelEntity> allLevels =
            await organisationDataService.GetAllLevelsAsync(new LevelFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = true,
                OrganisationId = savedAccountEntity.OrganisationId
            });

        // Level names are joined with commas; with no levels the resource is formatted with an
        // empty list.
        return string.Format(Resources_Strings.Import_Comment_CurrentDogLevels, string.Join(", ", allLevels.Select(o => o.Name)));
    }
    
    #endregion
}
