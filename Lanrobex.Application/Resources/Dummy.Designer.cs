namespace Lanrobex.Application.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche des chaldes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Dummy {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Dummy() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrobex.Application.Resources.Dummy", typeof(Dummy).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'adresse.
        /// </summary>
        public static string Client1_Address1 {
            get {
                return ResourceManager.GetString("Client1_Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_Address2 {
            get {
                return ResourceManager.GetString("Client1_Address2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_Address3 {
            get {
                return ResourceManager.GetString("Client1_Address3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Address comment ....
        /// </summary>
        public static string Client1_AddressComment {
            get {
                return ResourceManager.GetString("Client1_AddressComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_AddressComplement {
            get {
                return ResourceManager.GetString("Client1_AddressComplement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Client1_Archived {
            get {
                return ResourceManager.GetString("Client1_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_BirthDate {
            get {
                return ResourceManager.GetString("Client1_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_City {
            get {
                return ResourceManager.GetString("Client1_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MRS.
        /// </summary>
        public static string Client1_CivilityCode {
            get {
                return ResourceManager.GetString("Client1_CivilityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contact comment ....
        /// </summary>
        public static string Client1_ContactComment {
            get {
                return ResourceManager.GetString("Client1_ContactComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email 1.
        /// </summary>
        public static string Client1_Email {
            get {
                return ResourceManager.GetString("Client1_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///Extérnal ID 1.
        /// </summary>
        public static string Client1_ExternalId {
            get {
                return ResourceManager.GetString("Client1_ExternalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prenom1.
        /// </summary>
        public static string Client1_FirstName {
            get {
                return ResourceManager.GetString("Client1_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom 1.
        /// </summary>
        public static string Client1_LastName {
            get {
                return ResourceManager.GetString("Client1_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_Phone1 {
            get {
                return ResourceManager.GetString("Client1_Phone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_Phone2 {
            get {
                return ResourceManager.GetString("Client1_Phone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privaye comment1 ....
        /// </summary>
        public static string Client1_PrivateComment {
            get {
                return ResourceManager.GetString("Client1_PrivateComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_RegistrationDateDelayInDays {
            get {
                return ResourceManager.GetString("Client1_RegistrationDateDelayInDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client1_ZipCode {
            get {
                return ResourceManager.GetString("Client1_ZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'adresse.
        /// </summary>
        public static string Client2_Address1 {
            get {
                return ResourceManager.GetString("Client2_Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_Address2 {
            get {
                return ResourceManager.GetString("Client2_Address2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_Address3 {
            get {
                return ResourceManager.GetString("Client2_Address3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Address comment ....
        /// </summary>
        public static string Client2_AddressComment {
            get {
                return ResourceManager.GetString("Client2_AddressComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_AddressComplement {
            get {
                return ResourceManager.GetString("Client2_AddressComplement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Client2_Archived {
            get {
                return ResourceManager.GetString("Client2_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_BirthDate {
            get {
                return ResourceManager.GetString("Client2_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_City {
            get {
                return ResourceManager.GetString("Client2_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;MISS.
        /// </summary>
        public static string Client2_CivilityCode {
            get {
                return ResourceManager.GetString("Client2_CivilityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contact comment ....
        /// </summary>
        public static string Client2_ContactComment {
            get {
                return ResourceManager.GetString("Client2_ContactComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email 2.
        /// </summary>
        public static string Client2_Email {
            get {
                return ResourceManager.GetString("Client2_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///Extérnal ID 2.
        /// </summary>
        public static string Client2_ExternalId {
            get {
                return ResourceManager.GetString("Client2_ExternalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prenom2 .
        /// </summary>
        public static string Client2_FirstName {
            get {
                return ResourceManager.GetString("Client2_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom2.
        /// </summary>
        public static string Client2_LastName {
            get {
                return ResourceManager.GetString("Client2_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_Phone1 {
            get {
                return ResourceManager.GetString("Client2_Phone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_Phone2 {
            get {
                return ResourceManager.GetString("Client2_Phone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privaye comment2 ....
        /// </summary>
        public static string Client2_PrivateComment {
            get {
                return ResourceManager.GetString("Client2_PrivateComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_RegistrationDateDelayInDays {
            get {
                return ResourceManager.GetString("Client2_RegistrationDateDelayInDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client2_ZipCode {
            get {
                return ResourceManager.GetString("Client2_ZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'adresse.
        /// </summary>
        public static string Client3_Address1 {
            get {
                return ResourceManager.GetString("Client3_Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_Address2 {
            get {
                return ResourceManager.GetString("Client3_Address2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_Address3 {
            get {
                return ResourceManager.GetString("Client3_Address3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Address comment ....
        /// </summary>
        public static string Client3_AddressComment {
            get {
                return ResourceManager.GetString("Client3_AddressComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_AddressComplement {
            get {
                return ResourceManager.GetString("Client3_AddressComplement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Client3_Archived {
            get {
                return ResourceManager.GetString("Client3_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_BirthDate {
            get {
                return ResourceManager.GetString("Client3_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_City {
            get {
                return ResourceManager.GetString("Client3_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MRS.
        /// </summary>
        public static string Client3_CivilityCode {
            get {
                return ResourceManager.GetString("Client3_CivilityCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contact comment ....
        /// </summary>
        public static string Client3_ContactComment {
            get {
                return ResourceManager.GetString("Client3_ContactComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email 3.
        ///
        ///.
        /// </summary>
        public static string Client3_Email {
            get {
                return ResourceManager.GetString("Client3_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///Extérnal ID 2.
        /// </summary>
        public static string Client3_ExternalId {
            get {
                return ResourceManager.GetString("Client3_ExternalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prenom3.
        /// </summary>
        public static string Client3_FirstName {
            get {
                return ResourceManager.GetString("Client3_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom3.
        /// </summary>
        public static string Client3_LastName {
            get {
                return ResourceManager.GetString("Client3_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_Phone1 {
            get {
                return ResourceManager.GetString("Client3_Phone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_Phone2 {
            get {
                return ResourceManager.GetString("Client3_Phone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Privaye comment3 ....
        /// </summary>
        public static string Client3_PrivateComment {
            get {
                return ResourceManager.GetString("Client3_PrivateComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_RegistrationDateDelayInDays {
            get {
                return ResourceManager.GetString("Client3_RegistrationDateDelayInDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Client3_ZipCode {
            get {
                return ResourceManager.GetString("Client3_ZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog1_AggressiveConspecific {
            get {
                return ResourceManager.GetString("Dog1_AggressiveConspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog1_AggressiveHuman {
            get {
                return ResourceManager.GetString("Dog1_AggressiveHuman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog1_Archived {
            get {
                return ResourceManager.GetString("Dog1_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Behavior comment....
        /// </summary>
        public static string Dog1_BehaviorComment {
            get {
                return ResourceManager.GetString("Dog1_BehaviorComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog1_BirthDate {
            get {
                return ResourceManager.GetString("Dog1_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à a1.
        /// </summary>
        public static string Dog1_BreedLabel {
            get {
                return ResourceManager.GetString("Dog1_BreedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à a2.
        /// </summary>
        public static string Dog1_BreedSecondaryLabel {
            get {
                return ResourceManager.GetString("Dog1_BreedSecondaryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2.
        /// </summary>
        public static string Dog1_CurrentDogLevelIndex {
            get {
                return ResourceManager.GetString("Dog1_CurrentDogLevelIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog1_Fearful {
            get {
                return ResourceManager.GetString("Dog1_Fearful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog1_GenderCode {
            get {
                return ResourceManager.GetString("Dog1_GenderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à général comment....
        /// </summary>
        public static string Dog1_GeneralComment {
            get {
                return ResourceManager.GetString("Dog1_GeneralComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog1_IsNeutered {
            get {
                return ResourceManager.GetString("Dog1_IsNeutered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog1_LicenseChecked {
            get {
                return ResourceManager.GetString("Dog1_LicenseChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name1.
        /// </summary>
        public static string Dog1_Name {
            get {
                return ResourceManager.GetString("Dog1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FRANCE.
        /// </summary>
        public static string Dog1_OriginCode {
            get {
                return ResourceManager.GetString("Dog1_OriginCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog1_Reactive {
            get {
                return ResourceManager.GetString("Dog1_Reactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog1_VaccineChecked {
            get {
                return ResourceManager.GetString("Dog1_VaccineChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog1_VeterinaryName {
            get {
                return ResourceManager.GetString("Dog1_VeterinaryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog1_WorkWithMuzzle {
            get {
                return ResourceManager.GetString("Dog1_WorkWithMuzzle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog2_AggressiveConspecific {
            get {
                return ResourceManager.GetString("Dog2_AggressiveConspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog2_AggressiveHuman {
            get {
                return ResourceManager.GetString("Dog2_AggressiveHuman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog2_Archived {
            get {
                return ResourceManager.GetString("Dog2_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Behavior comment....
        /// </summary>
        public static string Dog2_BehaviorComment {
            get {
                return ResourceManager.GetString("Dog2_BehaviorComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog2_BirthDate {
            get {
                return ResourceManager.GetString("Dog2_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à b1.
        /// </summary>
        public static string Dog2_BreedLabel {
            get {
                return ResourceManager.GetString("Dog2_BreedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à b2.
        /// </summary>
        public static string Dog2_BreedSecondaryLabel {
            get {
                return ResourceManager.GetString("Dog2_BreedSecondaryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1.
        /// </summary>
        public static string Dog2_CurrentDogLevelIndex {
            get {
                return ResourceManager.GetString("Dog2_CurrentDogLevelIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog2_Fearful {
            get {
                return ResourceManager.GetString("Dog2_Fearful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog2_GenderCode {
            get {
                return ResourceManager.GetString("Dog2_GenderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à général comment....
        /// </summary>
        public static string Dog2_GeneralComment {
            get {
                return ResourceManager.GetString("Dog2_GeneralComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog2_IsNeutered {
            get {
                return ResourceManager.GetString("Dog2_IsNeutered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog2_LicenseChecked {
            get {
                return ResourceManager.GetString("Dog2_LicenseChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name2.
        /// </summary>
        public static string Dog2_Name {
            get {
                return ResourceManager.GetString("Dog2_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YUGOSLAVIA.
        /// </summary>
        public static string Dog2_OriginCode {
            get {
                return ResourceManager.GetString("Dog2_OriginCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog2_Reactive {
            get {
                return ResourceManager.GetString("Dog2_Reactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog2_VaccineChecked {
            get {
                return ResourceManager.GetString("Dog2_VaccineChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog2_VeterinaryName {
            get {
                return ResourceManager.GetString("Dog2_VeterinaryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog2_WorkWithMuzzle {
            get {
                return ResourceManager.GetString("Dog2_WorkWithMuzzle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog3_AggressiveConspecific {
            get {
                return ResourceManager.GetString("Dog3_AggressiveConspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog3_AggressiveHuman {
            get {
                return ResourceManager.GetString("Dog3_AggressiveHuman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à True.
        /// </summary>
        public static string Dog3_Archived {
            get {
                return ResourceManager.GetString("Dog3_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Behavior comment....
        /// </summary>
        public static string Dog3_BehaviorComment {
            get {
                return ResourceManager.GetString("Dog3_BehaviorComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog3_BirthDate {
            get {
                return ResourceManager.GetString("Dog3_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à c1.
        /// </summary>
        public static string Dog3_BreedLabel {
            get {
                return ResourceManager.GetString("Dog3_BreedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à c2.
        /// </summary>
        public static string Dog3_BreedSecondaryLabel {
            get {
                return ResourceManager.GetString("Dog3_BreedSecondaryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3.
        /// </summary>
        public static string Dog3_CurrentDogLevelIndex {
            get {
                return ResourceManager.GetString("Dog3_CurrentDogLevelIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog3_Fearful {
            get {
                return ResourceManager.GetString("Dog3_Fearful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à M&lt;#&gt;.
        /// </summary>
        public static string Dog3_GenderCode {
            get {
                return ResourceManager.GetString("Dog3_GenderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à général comment....
        /// </summary>
        public static string Dog3_GeneralComment {
            get {
                return ResourceManager.GetString("Dog3_GeneralComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog3_IsNeutered {
            get {
                return ResourceManager.GetString("Dog3_IsNeutered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog3_LicenseChecked {
            get {
                return ResourceManager.GetString("Dog3_LicenseChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name3.
        /// </summary>
        public static string Dog3_Name {
            get {
                return ResourceManager.GetString("Dog3_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CANADA.
        /// </summary>
        public static string Dog3_OriginCode {
            get {
                return ResourceManager.GetString("Dog3_OriginCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog3_Reactive {
            get {
                return ResourceManager.GetString("Dog3_Reactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog3_VaccineChecked {
            get {
                return ResourceManager.GetString("Dog3_VaccineChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à vet3.
        /// </summary>
        public static string Dog3_VeterinaryName {
            get {
                return ResourceManager.GetString("Dog3_VeterinaryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog3_WorkWithMuzzle {
            get {
                return ResourceManager.GetString("Dog3_WorkWithMuzzle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog4_AggressiveConspecific {
            get {
                return ResourceManager.GetString("Dog4_AggressiveConspecific", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog4_AggressiveHuman {
            get {
                return ResourceManager.GetString("Dog4_AggressiveHuman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog4_Archived {
            get {
                return ResourceManager.GetString("Dog4_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Behavior comment....
        /// </summary>
        public static string Dog4_BehaviorComment {
            get {
                return ResourceManager.GetString("Dog4_BehaviorComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à null.
        /// </summary>
        public static string Dog4_BirthDate {
            get {
                return ResourceManager.GetString("Dog4_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à d1.
        /// </summary>
        public static string Dog4_BreedLabel {
            get {
                return ResourceManager.GetString("Dog4_BreedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à d2.
        /// </summary>
        public static string Dog4_BreedSecondaryLabel {
            get {
                return ResourceManager.GetString("Dog4_BreedSecondaryLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4.
        /// </summary>
        public static string Dog4_CurrentDogLevelIndex {
            get {
                return ResourceManager.GetString("Dog4_CurrentDogLevelIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog4_Fearful {
            get {
                return ResourceManager.GetString("Dog4_Fearful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog4_GenderCode {
            get {
                return ResourceManager.GetString("Dog4_GenderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à général comment....
        /// </summary>
        public static string Dog4_GeneralComment {
            get {
                return ResourceManager.GetString("Dog4_GeneralComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog4_IsNeutered {
            get {
                return ResourceManager.GetString("Dog4_IsNeutered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F&lt;#&gt;.
        /// </summary>
        public static string Dog4_LicenseChecked {
            get {
                return ResourceManager.GetString("Dog4_LicenseChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Name4.
        /// </summary>
        public static string Dog4_Name {
            get {
                return ResourceManager.GetString("Dog4_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BULGARIA.
        /// </summary>
        public static string Dog4_OriginCode {
            get {
                return ResourceManager.GetString("Dog4_OriginCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à YES.
        /// </summary>
        public static string Dog4_Reactive {
            get {
                return ResourceManager.GetString("Dog4_Reactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à False.
        /// </summary>
        public static string Dog4_VaccineChecked {
            get {
                return ResourceManager.GetString("Dog4_VaccineChecked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à vet4.
        /// </summary>
        public static string Dog4_VeterinaryName {
            get {
                return ResourceManager.GetString("Dog4_VeterinaryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NO.
        /// </summary>
        public static string Dog4_WorkWithMuzzle {
            get {
                return ResourceManager.GetString("Dog4_WorkWithMuzzle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1 séances.
        /// </summary>
        public static string Membership1_Activity1UnitCount {
            get {
                return ResourceManager.GetString("Membership1_Activity1UnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1.
        /// </summary>
        public static string Membership1_DurationInMonths {
            get {
                return ResourceManager.GetString("Membership1_DurationInMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membership name1.
        /// </summary>
        public static string Membership1_Name {
            get {
                return ResourceManager.GetString("Membership1_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à -30.
        /// </summary>
        public static string Membership1_StartDateOffsetInDaysFromToday {
            get {
                return ResourceManager.GetString("Membership1_StartDateOffsetInDaysFromToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2 séances.
        /// </summary>
        public static string Membership2_Activity1UnitCount {
            get {
                return ResourceManager.GetString("Membership2_Activity1UnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 2.
        /// </summary>
        public static string Membership2_DurationInMonths {
            get {
                return ResourceManager.GetString("Membership2_DurationInMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membership name{0}.
        /// </summary>
        public static string Membership2_NameFormat {
            get {
                return ResourceManager.GetString("Membership2_NameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à -30.
        /// </summary>
        public static string Membership2_StartDateOffsetInDaysFromToday {
            get {
                return ResourceManager.GetString("Membership2_StartDateOffsetInDaysFromToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3 séances.
        /// </summary>
        public static string Membership3_Activity1UnitCount {
            get {
                return ResourceManager.GetString("Membership3_Activity1UnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 3 points.
        /// </summary>
        public static string Membership3_Activity2UnitCount {
            get {
                return ResourceManager.GetString("Membership3_Activity2UnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membership name{0}.
        /// </summary>
        public static string Membership3_NameFormat {
            get {
                return ResourceManager.GetString("Membership3_NameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à -30.
        /// </summary>
        public static string Membership3_StartDateOffsetInDaysFromToday {
            get {
                return ResourceManager.GetString("Membership3_StartDateOffsetInDaysFromToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 4.
        /// </summary>
        public static string Membership4_DurationInMonths {
            get {
                return ResourceManager.GetString("Membership4_DurationInMonths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Membership name{0}.
        /// </summary>
        public static string Membership4_NameFormat {
            get {
                return ResourceManager.GetString("Membership4_NameFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à -30.
        /// </summary>
        public static string Membership4_StartDateOffsetInDaysFromToday {
            get {
                return ResourceManager.GetString("Membership4_StartDateOffsetInDaysFromToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 1 séances|2 séances|3 séances|Impossible de récupérer le nombre d&apos;activités.
        /// </summary>
        public static string Memberships_ActivitiesFormat {
            get {
                return ResourceManager.GetString("Memberships_ActivitiesFormat", resourceCulture);
            }
        }
    }
}
