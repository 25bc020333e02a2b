/*
 * Builds the lookup from raw export header keys to the localized column titles shown to users.
 * GetLocalizedColumnMap starts from fixed keys for client fields, the three notes and the
 * reservation count. Two helpers then add numbered keys for three dog slots and four membership
 * slots. They derive each key by rewriting a slot-1 template key, and they build each label by
 * prefixing the field label with the numbered entity name. ExportService builds a new instance and
 * map for every export and uses it to rewrite matching header cells.
 */
using Lanrobex.App.Services.Import;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Services.Export;

public class LocalizedColumnService
{
    /// <summary>
    /// Returns a new dictionary on each call, so callers can change it without affecting later
    /// exports.
    /// </summary>
    public Dictionary<string, string> GetLocalizedColumnMap()
    {
        // The collection initializer calls Add, so a duplicate key here would throw. The three
        // Note keys share one resource label and differ only by the number appended after it.
        var map = new Dictionary<string, string>
        {
            { "Client_LastName", Resources_Strings.FieldLabel_Clients_LastName },
            { "Client_FirstName", Resources_Strings.FieldLabel_Clients_FirstName },
            { "Client_Civility", Resources_Strings.FieldLabel_Clients_Civility },
            { "Client_ExternalId", Resources_Strings.FieldLabel_Clients_ExternalId },
            { "Client_BirthDate", Resources_Strings.FieldLabel_Clients_BirthDate },
            { "Client_Phone1", Resources_Strings.FieldLabel_Clients_Phone1 },
            { "Client_Phone2", Resources_Strings.FieldLabel_Clients_Phone2 },
            { "Client_ContactComment", Resources_Strings.FieldLabel_Clients_ContactComment },
            { "Client_Email", Resources_Strings.FieldLabel_Clients_Email },
            { "Client_Address1", Resources_Strings.FieldLabel_Clients_Address1 },
            { "Client_Address2", Resources_Strings.FieldLabel_Clients_Address2 },
            { "Client_Address3", Resources_Strings.FieldLabel_Clients_Address3 },
            { "Client_ZipCode", Resources_Strings.FieldLabel_Clients_ZipCode },
            { "Client_City", Resources_Strings.FieldLabel_Clients_City },
            { "Client_AddressComplement", Resources_Strings.FieldLabel_Clients_AddressComplement },
            { "Client_AddressComment", Resources_Strings.FieldLabel_Clients_AddressComment },
            { "Client_RegistrationDate", Resources_Strings.FieldLabel_Clients_RegistrationDate },
            { "Client_PrivateComment", Resources_Strings.FieldLabel_Clients_PrivateComment },
            { "Client_IsArchived", Resources_Strings.FieldLabel_Archived },
            { "Note1", $"{Resources_Strings.Generic_Note} 1" },
            { "Note2", $"{Resources_Strings.Generic_Note} 2" },
            { "Note3", $"{Resources_Strings.Generic_Note} 3" },
            { "Reservation_Count", Resources_Strings.FieldLabel_Reservations_Count }
        };
        
        // The counts set how many numbered slots get labels. With 3, the keys Dog1_ through Dog3_
        // are added with 19 fields each, and a header for a fourth dog would keep its raw key. The
        // helpers write through the indexer, so a key they repeat overwrites the earlier value
        // rather than throwing.
        AddDogsLocalizedColumnMap(map, 3);
        AddMembershipsLocalizedColumnMap(map, 4);
        
        return map;
    }

    private static void AddMembershipsLocalizedColumnMap(Dictionary<string, string> map, int maxMembershipCount)
    {
        // Joins a numbered prefix, the Generic_Membership label followed by a space and the slot
        // number, with the field label through SupportedColumn.GetFullName.
        string MembershipColumnName(int membershipNumber, string fieldName)
        {
            return SupportedColumn.GetFullName($"{Resources_Strings.Generic_Membership} {membershipNumber}", fieldName);
        }
        
        // Each template key contains "1" only as the slot number, so replacing its first "1" gives
        // the key for that slot. For example, Membership1_EndDate with slot 3 becomes
        // Membership3_EndDate.
        string ToMembershipColumnKey(int membershipNumber, string membership1Key)
        {
            return membership1Key.ReplaceFirst("1", $"{membershipNumber}");
        }

        // Runs from 1 through maxMembershipCount inclusive, so a count of zero or less adds no
        // entries.
        for (var i = 1; i <= maxMembershipCount; i++)
        {
            map[ToMembershipColumnKey(i, "Membership1_Name")] = MembershipColumnName(i, Resources_Strings.FieldLabel_Memberships_Name);
            map[ToMembershipColumnKey(i, "Membership1_ImportReference")] = MembershipColumnName(i, Resources_Strings.FieldLabel_Memberships_ImportReference);
            map[ToMembershipColumnKey(i, "Membership1_StartDate")] = MembershipColumnName(i, Resources_Strings.FieldLabel_Memberships_StartDate);
            map[ToMembershipColumnKey(i, "Membership1_EndDate")] = MembershipColumnName(i, Resources_Strings.FieldLabel_Memberships_EndDate);
            map[ToMembershipColumnKey(i, "Membership1_Activities")] = MembershipColumnName(i, Resources_Strings.FieldLabel_Memberships_Activities);

        }
    }

    private static void AddDogsLocalizedColumnMap(Dictionary<string, string> map, int maxDogCount)
    {
        // Uses the same scheme as memberships with the Generic_Dog label as the prefix. For
        // example, dog 2's breed label combines Generic_Dog plus " 2" with FieldLabel_Dogs_Breed.
        string DogColumnName(int dogNumber, string fieldName)
        {
            return SupportedColumn.GetFullName($"{Resources_Strings.Generic_Dog} {dogNumber}", fieldName);
        }
        
        string ToDogColumnKey(int dogNumber, string dog1Key)
        {
            // For slot 1 the key is unchanged, so that slot reuses the template key itself.
            // Dog1_Breed becomes Dog2_Breed for slot 2.
            return dog1Key.ReplaceFirst("1", $"{dogNumber}");
        }

        // Slots are numbered from 1 through maxDogCount inclusive, matching the 1-based numbers in
        // the keys.
        for (var i = 1; i <= maxDogCount; i++)
        {
            map[ToDogColumnKey(i, "Dog1_Name")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Name);
            map[ToDogColumnKey(i, "Dog1_BirthDate")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_BirthDate);
            map[ToDogColumnKey(i, "Dog1_Gender")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Gender);
            map[ToDogColumnKey(i, "Dog1_IsNeutered")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_IsNeutered);
            map[ToDogColumnKey(i, "Dog1_Breed")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Breed);
            map[ToDogColumnKey(i, "Dog1_BreedSecondary")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_BreedSecondary);
            map[ToDogColumnKey(i, "Dog1_GeneralComment")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_GeneralComment);
            map[ToDogColumnKey(i, "Dog1_VaccineChecked")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_VaccineChecked);
            map[ToDogColumnKey(i, "Dog1_LicenseChecked")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_LicenseChecked);
            map[ToDogColumnKey(i, "Dog1_VeterinaryName")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_VeterinaryName);
            map[ToDogColumnKey(i, "Dog1_Fearful")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Fearful);
            map[ToDogColumnKey(i, "Dog1_AggressiveHuman")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_AggressiveHuman);
            map[ToDogColumnKey(i, "Dog1_AggressiveConspecific")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_AggressiveConspecific);
            map[ToDogColumnKey(i, "Dog1_Reactive")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Reactive);
            map[ToDogColumnKey(i, "Dog1_WorkWithMuzzle")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_WorkWithMuzzle);
            map[ToDogColumnKey(i, "Dog1_BehaviorComment")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_BehaviorComment);
            map[ToDogColumnKey(i, "Dog1_Origin")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_Origin);
            // The key and label names differ here: the Level key takes the CurrentDogLevel label.
            map[ToDogColumnKey(i, "Dog1_Level")] = DogColumnName(i, Resources_Strings.FieldLabel_Dogs_CurrentDogLevel);
            // The archived flag uses the same FieldLabel_Archived label as the client column and
            // is told apart only by the dog prefix.
            map[ToDogColumnKey(i, "Dog1_IsArchived")] = DogColumnName(i, Resources_Strings.FieldLabel_Archived);

        }
    }
}
