/*
 * Produces one flat export row per client of an organisation, pulling up to three dogs, four
 * memberships, three notes and a reservation count into fixed numbered columns through LEFT JOINs
 * on per-client subqueries. Breed names and note dates follow the current culture, and enum
 * columns are rendered as labels inside the SQL. Results map onto ExportRow by the column aliases.
 */
using Lanrobex.App.DatabaseEntities.Export;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Database.Export;

/// <summary>
/// Stands alone rather than deriving from a DAO base class and resolves its own connection.
/// </summary>
public class ExportDao
{
    // ReSharper disable once MemberCanBePrivate.Global
    public readonly ISQLiteAsyncConnectionSecure Connection;

    /// <summary>
    /// The connection comes from the TinyIoC container, so a registration for
    /// ISQLiteAsyncConnectionSecure must exist before construction.
    /// </summary>
    public ExportDao()
    {
        Connection = TinyIoC.IoC.Resolve<ISQLiteAsyncConnectionSecure>();
    }

    /// <summary>
    /// Dogs are taken by name among the client's non-deleted dogs, so disabled dogs still appear
    /// with IsArchived set; each slot's LIMIT 1 OFFSET k subquery picks the k-th dog, and when
    /// fewer exist the join finds nothing and that slot's columns are all null. A client with one
    /// dog gets Dog2 and Dog3 columns left null, and dogs beyond the third are left out.
    /// </summary>
    public async Task<List<ExportRow>> ExportAllAsync(Guid organisationId, bool includeDisabledClients)
    {
        // Picks which breed name column is read for both breed columns.
        var nameField = CultureHelper.GetString("NameEn", "NameFr");
        // Note dates are converted from ticks with the same seconds-and-epoch arithmetic as the
        // dashboard queries, then formatted year first or day first depending on culture; each
        // note reads as [date] then optional [Privé] when not visible to the client, then
        // [Rappelée] when reminded, then its text or an empty string.
        var dateFormatSql = CultureHelper.GetString("%Y/%m/%d", "%d/%m/%Y");
        // Memberships count only enabled, non-deleted ones, newest StartDate first, up to four.
        // Their activity columns join each active activity as name=remaining with '; ' between
        // them, and a null remaining count is shown as the unlimited label after
        // SanitizeSqlStringLiteral prepares it for the quoted literal; activities A with 3 left
        // and B with null give A=3; B= followed by that label. Reservation_Count counts
        // non-deleted reservations, and clients are filtered by organisation, deletion and, unless
        // includeDisabledClients is set, enabled state.
        var sql = $@"
SELECT 
    c.LastName AS Client_LastName,
    c.FirstName AS Client_FirstName,
    {"c.CivilityEnum".ToSqlCaseWhen<CivilityEnum>(civility => civility.GetLabel())} AS Client_Civility,
    c.ExternalId AS Client_ExternalId,
    c.BirthDate AS Client_BirthDate,
    c.Phone1 AS Client_Phone1,
    c.Phone2 AS Client_Phone2,
    c.ContactComment AS Client_ContactComment,
    c.Email AS Client_Email,
    c.Address1 AS Client_Address1,
    c.Address2 AS Client_Address2,
    c.Address3 AS Client_Address3,
    c.ZipCode AS Client_ZipCode,
    c.City AS Client_City,
    c.AddressComplement AS Client_AddressComplement,
    c.AddressComment AS Client_AddressComment,
    c.RegistrationDate AS Client_RegistrationDate,
    c.PrivateComment AS Client_PrivateComment,
    not c.IsEnabled AS Client_IsArchived,

    -- Dog 1
    d1.Name AS Dog1_Name,
    d1.BirthDate AS Dog1_BirthDate,
    {"d1.GenderEnum".ToSqlCaseWhen<GenderEnum>(gender => gender.GetLabel())} AS Dog1_Gender,
    d1.IsNeutered AS Dog1_IsNeutered,
    b1.{nameField} AS Dog1_Breed,
    b1s.{nameField} AS Dog1_BreedSecondary,
    d1.GeneralComment AS Dog1_GeneralComment,
    d1.VaccineChecked AS Dog1_VaccineChecked,
    d1.LicenseChecked AS Dog1_LicenseChecked,
    d1.VeterinaryName AS Dog1_VeterinaryName,
    d1.Fearful AS Dog1_Fearful,
    d1.AggressiveHuman AS Dog1_AggressiveHuman,
    d1.AggressiveConspecific AS Dog1_AggressiveConspecific,
    d1.Reactive AS Dog1_Reactive,
    d1.WorkWithMuzzle AS Dog1_WorkWithMuzzle,
    d1.BehaviorComment AS Dog1_BehaviorComment,
    {"d1.OriginEnum".ToSqlCaseWhen<OriginEnum>(origin => origin.GetLabel())} AS Dog1_Origin,
    l1.Name AS Dog1_Level,
    not d1.IsEnabled AS Dog1_IsArchived,

    -- Dog 2
    d2.Name AS Dog2_Name,
    d2.BirthDate AS Dog2_BirthDate,
    {"d2.GenderEnum".ToSqlCaseWhen<GenderEnum>(gender => gender.GetLabel())} AS Dog2_Gender,
    d2.IsNeutered AS Dog2_IsNeutered,
    b2.{nameField} AS Dog2_Breed,
    b2s.{nameField} AS Dog2_BreedSecondary,
    d2.GeneralComment AS Dog2_GeneralComment,
    d2.VaccineChecked AS Dog2_VaccineChecked,
    d2.LicenseChecked AS Dog2_LicenseChecked,
    d2.VeterinaryName AS Dog2_VeterinaryName,
    d2.Fearful AS Dog2_Fearful,
    d2.AggressiveHuman AS Dog2_AggressiveHuman,
    d2.AggressiveConspecific AS Dog2_AggressiveConspecific,
    d2.Reactive AS Dog2_Reactive,
    d2.WorkWithMuzzle AS Dog2_WorkWithMuzzle,
    d2.BehaviorComment AS Dog2_BehaviorComment,
    {"d2.OriginEnum".ToSqlCaseWhen<OriginEnum>(origin => origin.GetLabel())} AS Dog2_Origin,
    l2.Name AS Dog2_Level,
    not d2.IsEnabled AS Dog2_IsArchived,

    -- Dog 3
    d3.Name AS Dog3_Name,
    d3.BirthDate AS Dog3_BirthDate,
    {"d3.GenderEnum".ToSqlCaseWhen<GenderEnum>(gender => gender.GetLabel())} AS Dog3_Gender,
    d3.IsNeutered AS Dog3_IsNeutered,
    b3.{nameField} AS Dog3_Breed,
    b3s.{nameField} AS Dog3_BreedSecondary,
    d3.GeneralComment AS Dog3_GeneralComment,
    d3.VaccineChecked AS Dog3_VaccineChecked,
    d3.LicenseChecked AS Dog3_LicenseChecked,
    d3.VeterinaryName AS Dog3_VeterinaryName,
    d3.Fearful AS Dog3_Fearful,
    d3.AggressiveHuman AS Dog3_AggressiveHuman,
    d3.AggressiveConspecific AS Dog3_AggressiveConspecific,
    d3.Reactive AS Dog3_Reactive,
    d3.WorkWithMuzzle AS Dog3_WorkWithMuzzle,
    d3.BehaviorComment AS Dog3_BehaviorComment,
    {"d3.OriginEnum".ToSqlCaseWhen<OriginEnum>(origin => origin.GetLabel())} AS Dog3_Origin,
    l3.Name AS Dog3_Level,
    not d3.IsEnabled AS Dog3_IsArchived,

    -- Memberships
    m1.Name AS Membership1_Name,
    {"m1.Id".ToSqlImportId()} as Membership1_ImportReference,
    m1.StartDate AS Membership1_StartDate,
    m1.EndDate AS Membership1_EndDate,
    (
        SELECT group_concat(a.Name || '=' || COALESCE(CAST(ma.RemainingUnitCount AS TEXT), '{Resources_Strings.Generic_Unlimited_M_Singular.SanitizeSqlStringLiteral()}'), '; ')
        FROM MembershipActivityEntity ma
        JOIN ActivityEntity a ON a.Id = ma.ActivityId
        WHERE ma.MembershipId = m1.Id AND ma.IsDeleted = 0 AND ma.IsEnabled = 1
    ) AS Membership1_Activities,

    m2.Name AS Membership2_Name,
    {"m2.Id".ToSqlImportId()} as Membership2_ImportReference,
    m2.StartDate AS Membership2_StartDate,
    m2.EndDate AS Membership2_EndDate,
    (
        SELECT group_concat(a.Name || '=' || COALESCE(CAST(ma.RemainingUnitCount AS TEXT), '{Resources_Strings.Generic_Unlimited_M_Singular.SanitizeSqlStringLiteral()}'), '; ')
        FROM MembershipActivityEntity ma
        JOIN ActivityEntity a ON a.Id = ma.ActivityId
        WHERE ma.MembershipId = m2.Id AND ma.IsDeleted = 0 AND ma.IsEnabled = 1
    ) AS Membership2_Activities,

    m3.Name AS Membership3_Name,
    {"m3.Id".ToSqlImportId()} as Membership3_ImportReference,
    m3.StartDate AS Membership3_StartDate,
    m3.EndDate AS Membership3_EndDate,
    (
        SELECT group_concat(a.Name || '=' || COALESCE(CAST(ma.RemainingUnitCount AS TEXT), '{Resources_Strings.Generic_Unlimited_M_Singular.SanitizeSqlStringLiteral()}'), '; ')
        FROM MembershipActivityEntity ma
        JOIN ActivityEntity a ON a.Id = ma.ActivityId
        WHERE ma.MembershipId = m3.Id AND ma.IsDeleted = 0 AND ma.IsEnabled = 1
    ) AS Membership3_Activities,

    m4.Name AS Membership4_Name,
    {"m4.Id".ToSqlImportId()} as Membership4_ImportReference,
    m4.StartDate AS Membership4_StartDate,
    m4.EndDate AS Membership4_EndDate,
    (
        SELECT group_concat(a.Name || '=' || COALESCE(CAST(ma.RemainingUnitCount AS TEXT), '{Resources_Strings.Generic_Unlimited_M_Singular.SanitizeSqlStringLiteral()}'), '; ')
        FROM MembershipActivityEntity ma
        JOIN ActivityEntity a ON a.Id = ma.ActivityId
        WHERE ma.MembershipId = m4.Id AND ma.IsDeleted = 0 AND ma.IsEnabled = 1
    ) AS Membership4_Activities,

    -- Notes
    CASE WHEN n1.Id IS NULL THEN NULL ELSE
        '[' || strftime('{dateFormatSql}', n1.Date / 10000000 - 62135596800, 'unixepoch') || '] ' ||
        CASE WHEN n1.IsVisibleByClient = 0 THEN '[Privé] ' ELSE '' END ||
        CASE WHEN n1.IsReminded = 1 THEN '[Rappelée] ' ELSE '' END ||
        IFNULL(n1.Text, '')
    END AS Note1,

    CASE WHEN n2.Id IS NULL THEN NULL ELSE
        '[' || strftime('{dateFormatSql}', n2.Date / 10000000 - 62135596800, 'unixepoch') || '] ' ||
        CASE WHEN n2.IsVisibleByClient = 0 THEN '[Privé] ' ELSE '' END ||
        CASE WHEN n2.IsReminded = 1 THEN '[Rappelée] ' ELSE '' END ||
        IFNULL(n2.Text, '')
    END AS Note2,

    CASE WHEN n3.Id IS NULL THEN NULL ELSE
        '[' || strftime('{dateFormatSql}', n3.Date / 10000000 - 62135596800, 'unixepoch') || '] ' ||
        CASE WHEN n3.IsVisibleByClient = 0 THEN '[Privé] ' ELSE '' END ||
        CASE WHEN n3.IsReminded = 1 THEN '[Rappelée] ' ELSE '' END ||
        IFNULL(n3.Text, '')
    END AS Note3,

    
    -- Reservation count
    (SELECT COUNT(*) FROM ReservationEntity r WHERE r.ClientId = c.Id AND r.IsDeleted = 0) AS Reservation_Count

FROM ClientEntity c

-- Dogs 1 à 3 (LEFT JOINs avec LIMIT/OFFSET implicite)
LEFT JOIN DogEntity d1 ON d1.Id = (
    SELECT Id FROM DogEntity WHERE ClientIdOwner = c.Id AND IsDeleted = 0 ORDER BY Name LIMIT 1
)
LEFT JOIN DogLevelEntity dl1 ON dl1.Id = d1.CurrentDogLevelId
LEFT JOIN LevelEntity l1 ON l1.Id = dl1.LevelId
LEFT JOIN BreedEntity b1 ON b1.Id = d1.BreedId
LEFT JOIN BreedEntity b1s ON b1s.Id = d1.BreedIdSecondary

LEFT JOIN DogEntity d2 ON d2.Id = (
    SELECT Id FROM DogEntity WHERE ClientIdOwner = c.Id AND IsDeleted = 0 ORDER BY Name LIMIT 1 OFFSET 1
)
LEFT JOIN DogLevelEntity dl2 ON dl2.Id = d2.CurrentDogLevelId
LEFT JOIN LevelEntity l2 ON l2.Id = dl2.LevelId
LEFT JOIN BreedEntity b2 ON b2.Id = d2.BreedId
LEFT JOIN BreedEntity b2s ON b2s.Id = d2.BreedIdSecondary

LEFT JOIN DogEntity d3 ON d3.Id = (
    SELECT Id FROM DogEntity WHERE ClientIdOwner = c.Id AND IsDeleted = 0 ORDER BY Name LIMIT 1 OFFSET 2
)
LEFT JOIN DogLevelEntity dl3 ON dl3.Id = d3.CurrentDogLevelId
LEFT JOIN LevelEntity l3 ON l3.Id = dl3.LevelId
LEFT JOIN BreedEntity b3 ON b3.Id = d3.BreedId
LEFT JOIN BreedEntity b3s ON b3s.Id = d3.BreedIdSecondary

-- Memberships
LEFT JOIN MembershipEntity m1 ON m1.Id = (
    SELECT Id FROM MembershipEntity WHERE ClientId = c.Id AND IsDeleted = 0 AND IsEnabled = 1 ORDER BY StartDate DESC LIMIT 1
)
LEFT JOIN MembershipEntity m2 ON m2.Id = (
    SELECT Id FROM MembershipEntity WHERE ClientId = c.Id AND IsDeleted = 0 AND IsEnabled = 1 ORDER BY StartDate DESC LIMIT 1 OFFSET 1
)
LEFT JOIN MembershipEntity m3 ON m3.Id = (
    SELECT Id FROM MembershipEntity WHERE ClientId = c.Id AND IsDeleted = 0 AND IsEnabled = 1 ORDER BY StartDate DESC LIMIT 1 OFFSET 2
)
LEFT JOIN MembershipEntity m4 ON m4.Id = (
    SELECT Id FROM MembershipEntity WHERE ClientId = c.Id AND IsDeleted = 0 AND IsEnabled = 1 ORDER BY StartDate DESC LIMIT 1 OFFSET 3
)

-- Notes
LEFT JOIN NoteEntity n1 ON n1.Id = (
    SELECT Id FROM NoteEntity WHERE ClientId = c.Id AND IsDeleted = 0 ORDER BY Date DESC LIMIT 1
)
LEFT JOIN NoteEntity n2 ON n2.Id = (
    SELECT Id FROM NoteEntity WHERE ClientId = c.Id AND IsDeleted = 0 ORDER BY Date DESC LIMIT 1 OFFSET 1
)
LEFT JOIN NoteEntity n3 ON n3.Id = (
    SELECT Id FROM NoteEntity WHERE ClientId = c.Id AND IsDeleted = 0 ORDER BY Date DESC LIMIT 1 OFFSET 2
)

WHERE c.IsDeleted = 0
AND c.OrganisationId = '{organisationId:D}'
{(includeDisabledClients ? "" : " AND c.IsEnabled = 1 ")}
order by c.LastName, c.FirstName
;
";

        // Rows come back ordered by last name then first name, one per matching client, since
        // every joined subquery yields at most one id.
        return await Connection.QueryAsync<ExportRow>(sql);
    }
}
