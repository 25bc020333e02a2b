/*
 * Flattens one client and its related records into a single row of scalar properties for export.
 * The row holds the client's own columns, three numbered dog slots, four membership slots, three
 * notes and a reservation count. Repeated data is spread over numbered property groups rather than
 * collections, so each property stands for one column. Clone gives a shallow copy that can be
 * changed without touching the source row.
 */
namespace Lanrobex.App.DatabaseEntities.Export
{
    /// <summary>
    /// Empty slots are told apart from filled ones by null. Every Dog and Membership property is
    /// nullable, so a row for a client with one dog leaves all Dog2_ and Dog3_ properties null. The
    /// client's string properties are non-nullable by annotation only, and they hold null until
    /// they are set.
    /// </summary>
    public class ExportRow
    {
        // We don't use List<string> because it interferes with the export system that needs string[] sometimes, but List<string> is transformed into a string[], resulting in an unwanted nested string[][] structure.

        public string Client_LastName { get; set; }
        public string Client_FirstName { get; set; }
        public string Client_Civility { get; set; }
        public string Client_ExternalId { get; set; }
        public DateTime? Client_BirthDate { get; set; }
        public string Client_Phone1 { get; set; }
        public string? Client_Phone2 { get; set; }
        public string? Client_ContactComment { get; set; }
        public string Client_Email { get; set; }
        public string Client_Address1 { get; set; }
        public string? Client_Address2 { get; set; }
        public string? Client_Address3 { get; set; }
        public string Client_ZipCode { get; set; }
        public string Client_City { get; set; }
        public string? Client_AddressComplement { get; set; }
        public string? Client_AddressComment { get; set; }
        public DateTime? Client_RegistrationDate { get; set; }
        public string? Client_PrivateComment { get; set; }
        /// <summary>
        /// Client_IsArchived is a plain bool, so a new row starts with false rather than an unknown
        /// value, unlike the bool? archived flags of the dog slots.
        /// </summary>
        public bool Client_IsArchived { get; set; }

        /// <summary>
        /// Dog flags use bool? so that a missing dog leaves the value unset. False would instead
        /// read as a real "no" answer: Dog1_Fearful = false means something different from
        /// Dog1_Fearful = null.
        /// </summary>
        public string? Dog1_Name { get; set; }
        public DateTime? Dog1_BirthDate { get; set; }
        public string? Dog1_Gender { get; set; }
        public bool? Dog1_IsNeutered { get; set; }
        public string? Dog1_Breed { get; set; }
        public string? Dog1_BreedSecondary { get; set; }
        public string? Dog1_GeneralComment { get; set; }
        public bool? Dog1_VaccineChecked { get; set; }
        public bool? Dog1_LicenseChecked { get; set; }
        public string? Dog1_VeterinaryName { get; set; }
        public bool? Dog1_Fearful { get; set; }
        public bool? Dog1_AggressiveHuman { get; set; }
        public bool? Dog1_AggressiveConspecific { get; set; }
        public bool? Dog1_Reactive { get; set; }
        public bool? Dog1_WorkWithMuzzle { get; set; }
        public string? Dog1_BehaviorComment { get; set; }
        public string? Dog1_Origin { get; set; }
        public string? Dog1_Level { get; set; }
        public bool? Dog1_IsArchived { get; set; }

        /// <summary>
        /// The Dog2 and Dog3 blocks repeat the Dog1 property set exactly. A property added to one
        /// dog slot has to be added to all three to keep the columns aligned.
        /// </summary>
        public string? Dog2_Name { get; set; }
        public DateTime? Dog2_BirthDate { get; set; }
        public string? Dog2_Gender { get; set; }
        public bool? Dog2_IsNeutered { get; set; }
        public string? Dog2_Breed { get; set; }
        public string? Dog2_BreedSecondary { get; set; }
        public string? Dog2_GeneralComment { get; set; }
        public bool? Dog2_VaccineChecked { get; set; }
        public bool? Dog2_LicenseChecked { get; set; }
        public string? Dog2_VeterinaryName { get; set; }
        public bool? Dog2_Fearful { get; set; }
        public bool? Dog2_AggressiveHuman { get; set; }
        public bool? Dog2_AggressiveConspecific { get; set; }
        public bool? Dog2_Reactive { get; set; }
        public bool? Dog2_WorkWithMuzzle { get; set; }
        public string? Dog2_BehaviorComment { get; set; }
        public string? Dog2_Origin { get; set; }
        public string? Dog2_Level { get; set; }
        public bool? Dog2_IsArchived { get; set; }

        public string? Dog3_Name { get; set; }
        public DateTime? Dog3_BirthDate { get; set; }
        public string? Dog3_Gender { get; set; }
        public bool? Dog3_IsNeutered { get; set; }
        public string? Dog3_Breed { get; set; }
        public string? Dog3_BreedSecondary { get; set; }
        public string? Dog3_GeneralComment { get; set; }
        public bool? Dog3_VaccineChecked { get; set; }
        public bool? Dog3_LicenseChecked { get; set; }
        public string? Dog3_VeterinaryName { get; set; }
        public bool? Dog3_Fearful { get; set; }
        public bool? Dog3_AggressiveHuman { get; set; }
        public bool? Dog3_AggressiveConspecific { get; set; }
        public bool? Dog3_Reactive { get; set; }
        public bool? Dog3_WorkWithMuzzle { get; set; }
        public string? Dog3_BehaviorComment { get; set; }
        public string? Dog3_Origin { get; set; }
        public string? Dog3_Level { get; set; }
        public bool? Dog3_IsArchived { get; set; }

        /// <summary>
        /// Each membership slot keeps its activities in a single string property such as
        /// Membership1_Activities, so several activities have to be combined into that one string
        /// before it is set.
        /// </summary>
        public string? Membership1_Name { get; set; }
        public string? Membership1_ImportReference { get; set; }
        public DateTime? Membership1_StartDate { get; set; }
        public DateTime? Membership1_EndDate { get; set; }
        public string? Membership1_Activities { get; set; }

        public string? Membership2_Name { get; set; }
        public string? Membership2_ImportReference { get; set; }
        public DateTime? Membership2_StartDate { get; set; }
        public DateTime? Membership2_EndDate { get; set; }
        public string? Membership2_Activities { get; set; }

        public string? Membership3_Name { get; set; }
        public string? Membership3_ImportReference { get; set; }
        public DateTime? Membership3_StartDate { get; set; }
        public DateTime? Membership3_EndDate { get; set; }
        public string? Membership3_Activities { get; set; }

        public string? Membership4_Name { get; set; }
        public string? Membership4_ImportReference { get; set; }
        public DateTime? Membership4_StartDate { get; set; }
        public DateTime? Membership4_EndDate { get; set; }
        public string? Membership4_Activities { get; set; }

        /// <summary>
        /// Notes are plain nullable strings with no date or author column beside them.
        /// </summary>
        public string? Note1 { get; set; }
        public string? Note2 { get; set; }
        public string? Note3 { get; set; }

        /// <summary>
        /// Reservation_Count is a non-nullable int, so a client with no reservations holds 0 rather
        /// than an empty value.
        /// </summary>
        public int Reservation_Count { get; set; }

        #region Methods

        /// <summary>
        /// MemberwiseClone copies every property value into a new ExportRow. Every property is a
        /// string or a value type, so assigning a property on the copy leaves the original
        /// unchanged. The result is typed as object, so callers cast it back to ExportRow.
        /// </summary>
        public object Clone() => MemberwiseClone();

        #endregion
    }
}
