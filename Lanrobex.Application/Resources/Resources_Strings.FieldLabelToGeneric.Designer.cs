namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IsoCurrencySymbol.
        /// </summary>
        public static string FieldLabel_Register_IsoCurrencySymbol {
            get {
                return ResourceManager.GetString("FieldLabel_Register_IsoCurrencySymbol", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Password.
        /// </summary>
        public static string FieldLabel_Register_Password {
            get {
                return ResourceManager.GetString("FieldLabel_Register_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TimeZoneId.
        /// </summary>
        public static string FieldLabel_Register_TimeZoneId {
            get {
                return ResourceManager.GetString("FieldLabel_Register_TimeZoneId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre.
        /// </summary>
        public static string FieldLabel_Reservations_Count {
            get {
                return ResourceManager.GetString("FieldLabel_Reservations_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string FieldLabel_SendActivateAccountLink_Email {
            get {
                return ResourceManager.GetString("FieldLabel_SendActivateAccountLink_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string FieldLabel_SendPasswordResetLink_Email {
            get {
                return ResourceManager.GetString("FieldLabel_SendPasswordResetLink_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email de réception.
        /// </summary>
        public static string FieldLabel_UpdateAccountRequest_OrganisationData {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateAccountRequest_OrganisationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse email (nom d&apos;utilisateur).
        /// </summary>
        public static string FieldLabel_UpdateAccountRequest_UserName {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateAccountRequest_UserName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_Country {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Devise principale.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_Currency {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_Currency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_EmailContact {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_EmailContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de l&apos;organisation.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_Name {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Telephone.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_Phone {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fuseau horaire.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_TimeZone {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Site Web.
        /// </summary>
        public static string FieldLabel_UpdateOrganisation_WebSiteUrl {
            get {
                return ResourceManager.GetString("FieldLabel_UpdateOrganisation_WebSiteUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jj-MM-aaaa.
        /// </summary>
        public static string FieldPlaceholder_Appointments_Date {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse complète.
        /// </summary>
        public static string FieldPlaceholder_Appointments_Location {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher un client existant par son nom.
        /// </summary>
        public static string FieldPlaceholder_Appointments_MessageForActiveClients {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_MessageForActiveClients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message aux clients inactifs (il sera proposé par défaut à
        ///l&apos;utilisateur lors de la création le ce RDV).
        /// </summary>
        public static string FieldPlaceholder_Appointments_MessageForInactiveClients {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_MessageForInactiveClients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message aux prospects (il sera proposé par défaut à
        ///l&apos;utilisateur lors de la création le ce RDV).
        /// </summary>
        public static string FieldPlaceholder_Appointments_MessageForProspects {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_MessageForProspects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour grouper plusieurs RDV, séparez-les par &quot;-&quot;.
        /// </summary>
        public static string FieldPlaceholder_Appointments_Name {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix pour les clients inactifs (sinon, nous allons prendre le prix
        ///sur la &quot;carte&quot; de l&apos;unité, le cas échéant).
        /// </summary>
        public static string FieldPlaceholder_Appointments_PriceForInactiveClients {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_PriceForInactiveClients", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prix pour les prospects (sinon, nous allons prendre le prix
        ///sur la &quot;carte&quot; de l&apos;unité, le cas échéant).
        /// </summary>
        public static string FieldPlaceholder_Appointments_PriceForProspects {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Appointments_PriceForProspects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        public static string FieldPlaceholder_Article_Description {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description Open Graph.
        /// </summary>
        public static string FieldPlaceholder_Article_OgDescription {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_OgDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Image Open Graph.
        /// </summary>
        public static string FieldPlaceholder_Article_OgImage {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_OgImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre Open Graph.
        /// </summary>
        public static string FieldPlaceholder_Article_OgTitle {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_OgTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo Open Graph.
        /// </summary>
        public static string FieldPlaceholder_Article_OgVideo {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_OgVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre.
        /// </summary>
        public static string FieldPlaceholder_Article_Title {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo.
        /// </summary>
        public static string FieldPlaceholder_Article_VideoUrl {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Article_VideoUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse (ligne 1).
        /// </summary>
        public static string FieldPlaceholder_Clients_Address1 {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_Address1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire adresse.
        /// </summary>
        public static string FieldPlaceholder_Clients_AddressComment {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_AddressComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse (ligne 2).
        /// </summary>
        public static string FieldPlaceholder_Clients_AddressComplement {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_AddressComplement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jj-MM-aaaa.
        /// </summary>
        public static string FieldPlaceholder_Clients_BirthDate {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_BirthDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        public static string FieldPlaceholder_Clients_City {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire contact.
        /// </summary>
        public static string FieldPlaceholder_Clients_ContactComment {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_ContactComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string FieldPlaceholder_Clients_Email {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant externe.
        /// </summary>
        public static string FieldPlaceholder_Clients_ExternalId {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_ExternalId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom.
        /// </summary>
        public static string FieldPlaceholder_Clients_FirstName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string FieldPlaceholder_Clients_LastName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone 1.
        /// </summary>
        public static string FieldPlaceholder_Clients_Phone1 {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_Phone1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone 2.
        /// </summary>
        public static string FieldPlaceholder_Clients_Phone2 {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_Phone2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire privé.
        /// </summary>
        public static string FieldPlaceholder_Clients_PrivateComment {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_PrivateComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code postal.
        /// </summary>
        public static string FieldPlaceholder_Clients_ZipCode {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Clients_ZipCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire sur le comportement.
        /// </summary>
        public static string FieldPlaceholder_Dogs_BehaviorComment {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_BehaviorComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Race.
        /// </summary>
        public static string FieldPlaceholder_Dogs_Breed {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_Breed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Croisement.
        /// </summary>
        public static string FieldPlaceholder_Dogs_BreedSecondary {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_BreedSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire général.
        /// </summary>
        public static string FieldPlaceholder_Dogs_GeneralComment {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_GeneralComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string FieldPlaceholder_Dogs_Name {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Origine.
        /// </summary>
        public static string FieldPlaceholder_Dogs_Origin {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_Origin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vétérinaire.
        /// </summary>
        public static string FieldPlaceholder_Dogs_VeterinaryName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Dogs_VeterinaryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} ou {0} {1}.
        /// </summary>
        public static string FieldPlaceholder_ExampleDateFormat {
            get {
                return ResourceManager.GetString("FieldPlaceholder_ExampleDateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de places restantes.
        /// </summary>
        public static string FieldPlaceholder_MembershipActivities_RemainingUnitCount {
            get {
                return ResourceManager.GetString("FieldPlaceholder_MembershipActivities_RemainingUnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message.
        /// </summary>
        public static string FieldPlaceholder_Memberships_Message {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Memberships_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string FieldPlaceholder_Memberships_Name {
            get {
                return ResourceManager.GetString("FieldPlaceholder_Memberships_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Civilité.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_Civility {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_Civility", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du chien.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_DogName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_DogName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_Email {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prénom.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_FirstName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_FirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_LastName {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_LastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone.
        /// </summary>
        public static string FieldPlaceholder_PendingProspects_Phone {
            get {
                return ResourceManager.GetString("FieldPlaceholder_PendingProspects_Phone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Effacer.
        /// </summary>
        public static string Filter_ButtonClearText {
            get {
                return ResourceManager.GetString("Filter_ButtonClearText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer.
        /// </summary>
        public static string Filter_ButtonFilterText {
            get {
                return ResourceManager.GetString("Filter_ButtonFilterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activation du compte.
        /// </summary>
        public static string Filter_Client_AccountActivationStateTitle {
            get {
                return ResourceManager.GetString("Filter_Client_AccountActivationStateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activité.
        /// </summary>
        public static string Filter_Client_ActivityTitle {
            get {
                return ResourceManager.GetString("Filter_Client_ActivityTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Début (min).
        /// </summary>
        public static string Filter_Client_EndDateFrom {
            get {
                return ResourceManager.GetString("Filter_Client_EndDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jj-MM-aaaa.
        /// </summary>
        public static string Filter_Client_EndDatePlaceholder {
            get {
                return ResourceManager.GetString("Filter_Client_EndDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin d&apos;abonnement.
        /// </summary>
        public static string Filter_Client_EndDateTitle {
            get {
                return ResourceManager.GetString("Filter_Client_EndDateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin (max).
        /// </summary>
        public static string Filter_Client_EndDateTo {
            get {
                return ResourceManager.GetString("Filter_Client_EndDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désactivé.
        /// </summary>
        public static string Filter_Disabled {
            get {
                return ResourceManager.GetString("Filter_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Début (min).
        /// </summary>
        public static string Filter_Dog_BirthDateFrom {
            get {
                return ResourceManager.GetString("Filter_Dog_BirthDateFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jj-MM-aaaa.
        /// </summary>
        public static string Filter_Dog_BirthDatePlaceholder {
            get {
                return ResourceManager.GetString("Filter_Dog_BirthDatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Âge.
        /// </summary>
        public static string Filter_Dog_BirthDateTitle {
            get {
                return ResourceManager.GetString("Filter_Dog_BirthDateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin (max).
        /// </summary>
        public static string Filter_Dog_BirthDateTo {
            get {
                return ResourceManager.GetString("Filter_Dog_BirthDateTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Genre.
        /// </summary>
        public static string Filter_Dog_GenderTitle {
            get {
                return ResourceManager.GetString("Filter_Dog_GenderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Niveau.
        /// </summary>
        public static string Filter_Dog_LevelTitle {
            get {
                return ResourceManager.GetString("Filter_Dog_LevelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activé.
        /// </summary>
        public static string Filter_Enabled {
            get {
                return ResourceManager.GetString("Filter_Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activé.
        /// </summary>
        public static string Filter_EnabledTitle {
            get {
                return ResourceManager.GetString("Filter_EnabledTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à forfait en {0} placés, {1} € pour {2} {3} maximum.
        /// </summary>
        public static string Filter_Membership_ByUnitAndDay {
            get {
                return ResourceManager.GetString("Filter_Membership_ByUnitAndDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminées.
        /// </summary>
        public static string Filter_Membership_Completed {
            get {
                return ResourceManager.GetString("Filter_Membership_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avec un nombre de places maximal de
        ///.
        /// </summary>
        public static string Filter_Membership_MaxCountOther {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxCountOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisir un nombre.
        /// </summary>
        public static string Filter_Membership_MaxCountOther_Placeholder {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxCountOther_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à D&apos;une validité maximale de 30 jours.
        /// </summary>
        public static string Filter_Membership_MaxDay30 {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxDay30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à D&apos;une validité maximale de 7 jours.
        /// </summary>
        public static string Filter_Membership_MaxDay7 {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxDay7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à D&apos;une validité maximale de &lt;strong&gt;x&lt;/strong&gt; jours.
        /// </summary>
        public static string Filter_Membership_MaxDayOther {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxDayOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avec &lt;strong&gt;x&lt;/strong&gt; jours restants maximum.
        /// </summary>
        public static string Filter_Membership_MaxRemainingDayCount {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxRemainingDayCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisir un nombre.
        /// </summary>
        public static string Filter_Membership_MaxRemainingDayCount_Placeholder {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxRemainingDayCount_Placeholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à avec &lt;strong&gt;x restante(s)&lt;/strong&gt; maximum.
        /// </summary>
        public static string Filter_Membership_MaxRemainingUnitCount {
            get {
                return ResourceManager.GetString("Filter_Membership_MaxRemainingUnitCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vides.
        /// </summary>
        public static string Filter_Membership_None {
            get {
                return ResourceManager.GetString("Filter_Membership_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune forfait actif.
        /// </summary>
        public static string Filter_Membership_NoneDetail {
            get {
                return ResourceManager.GetString("Filter_Membership_NoneDetail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours.
        /// </summary>
        public static string Filter_Membership_Ongoing {
            get {
                return ResourceManager.GetString("Filter_Membership_Ongoing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mis en pause.
        /// </summary>
        public static string Filter_Membership_Suspended {
            get {
                return ResourceManager.GetString("Filter_Membership_Suspended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forfaits.
        /// </summary>
        public static string Filter_MembershipTitle {
            get {
                return ResourceManager.GetString("Filter_MembershipTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtrer la liste.
        /// </summary>
        public static string Filter_Title {
            get {
                return ResourceManager.GetString("Filter_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec de la synchronisation ({0}).
        /// </summary>
        public static string FlyoutFooter_ErrorSyncMessageFormat {
            get {
                return ResourceManager.GetString("FlyoutFooter_ErrorSyncMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernière synchronisation {0}.
        /// </summary>
        public static string FlyoutFooter_LastSyncMessageFormat {
            get {
                return ResourceManager.GetString("FlyoutFooter_LastSyncMessageFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous n&apos;avons pas pu trouver de créneau compatible avec ces paramètres
        ///dans les {0} jours à venir. Veuillez baisser vos exigences si vous le souhaitez.
        /// </summary>
        public static string FullPlanning_EmptyStateDescription_Format {
            get {
                return ResourceManager.GetString("FullPlanning_EmptyStateDescription_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun créneau trouvé.
        /// </summary>
        public static string FullPlanning_EmptyStateTitle {
            get {
                return ResourceManager.GetString("FullPlanning_EmptyStateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libérer ce créneau.
        /// </summary>
        public static string FullPlanning_Planning_AppointmentImageText {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_AppointmentImageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à {0}.
        /// </summary>
        public static string FullPlanning_Planning_AtHourFormat {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_AtHourFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les races sont autorisées.
        /// </summary>
        public static string FullPlanning_Planning_Dog {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_Dog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cela prend de {0} à {1}.
        /// </summary>
        public static string FullPlanning_Planning_Filter_DurationFormat {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_Filter_DurationFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour un niveau correspondant.
        /// </summary>
        public static string FullPlanning_Planning_Levels {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_Levels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour tous les niveaux.
        /// </summary>
        public static string FullPlanning_Planning_Levels_AnyLevel {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_Levels_AnyLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lieu.
        /// </summary>
        public static string FullPlanning_Planning_Location {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_Location", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lieu.
        /// </summary>
        public static string FullPlanning_Planning_LocationViewDialog_Title {
            get {
                return ResourceManager.GetString("FullPlanning_Planning_LocationViewDialog_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réserver ce créneau.
        /// </summary>
        public static string Fullplanning_Planning_ReservableButtonText {
            get {
                return ResourceManager.GetString("Fullplanning_Planning_ReservableButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Haute garonne (31).
        /// </summary>
        public static string ge {
            get {
                return ResourceManager.GetString("ge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Femelle.
        /// </summary>
        public static string Gender_Female {
            get {
                return ResourceManager.GetString("Gender_Female", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à F.
        /// </summary>
        public static string Gender_Female_F {
            get {
                return ResourceManager.GetString("Gender_Female_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mâle.
        /// </summary>
        public static string Gender_Male {
            get {
                return ResourceManager.GetString("Gender_Male", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à M.
        /// </summary>
        public static string Gender_Male_M {
            get {
                return ResourceManager.GetString("Gender_Male_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accepter et continuer.
        /// </summary>
        public static string Generic_AcceptAndContinue {
            get {
                return ResourceManager.GetString("Generic_AcceptAndContinue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à et demi.
        /// </summary>
        public static string Generic_Age_AndAHalf {
            get {
                return ResourceManager.GetString("Generic_Age_AndAHalf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à mois.
        /// </summary>
        public static string Generic_Age_Month {
            get {
                return ResourceManager.GetString("Generic_Age_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à mois.
        /// </summary>
        public static string Generic_Age_MonthPlural {
            get {
                return ResourceManager.GetString("Generic_Age_MonthPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à an.
        /// </summary>
        public static string Generic_Age_Year {
            get {
                return ResourceManager.GetString("Generic_Age_Year", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ans.
        /// </summary>
        public static string Generic_Age_YearPlural {
            get {
                return ResourceManager.GetString("Generic_Age_YearPlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1}.
        /// </summary>
        public static string Generic_AgeFormat {
            get {
                return ResourceManager.GetString("Generic_AgeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} {1}.
        /// </summary>
        public static string Generic_AgeFormatFeminine {
            get {
                return ResourceManager.GetString("Generic_AgeFormatFeminine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes.
        /// </summary>
        public static string Generic_All_F {
            get {
                return ResourceManager.GetString("Generic_All_F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les niveaux.
        /// </summary>
        public static string Generic_AllLevels {
            get {
                return ResourceManager.GetString("Generic_AllLevels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à et.
        /// </summary>
        public static string Generic_And {
            get {
                return ResourceManager.GetString("Generic_And", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} autres.
        /// </summary>
        public static string Generic_AndXOthersFormat_Plural {
            get {
                return ResourceManager.GetString("Generic_AndXOthersFormat_Plural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} autre.
        /// </summary>
        public static string Generic_AndXOthersFormat_Singular {
            get {
                return ResourceManager.GetString("Generic_AndXOthersFormat_Singular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appliquer.
        /// </summary>
        public static string Generic_Apply {
            get {
                return ResourceManager.GetString("Generic_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Environ.
        /// </summary>
        public static string Generic_Approximately {
            get {
                return ResourceManager.GetString("Generic_Approximately", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver.
        /// </summary>
        public static string Generic_Archive {
            get {
                return ResourceManager.GetString("Generic_Archive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver tous les créneaux périmés.
        /// </summary>
        public static string Generic_ArchiveAll {
            get {
                return ResourceManager.GetString("Generic_ArchiveAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archivés.
        /// </summary>
        public static string Generic_Archived {
            get {
                return ResourceManager.GetString("Generic_Archived", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas le droit de modifier ou archiver cet élément.
        /// </summary>
        public static string Generic_ArchiveForbidden {
            get {
                return ResourceManager.GetString("Generic_ArchiveForbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chez le client.
        /// </summary>
        public static string Generic_AtHome {
            get {
                return ResourceManager.GetString("Generic_AtHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le prestataire se rend au domicile du client.
        /// </summary>
        public static string Generic_AtHomeDescription {
            get {
                return ResourceManager.GetString("Generic_AtHomeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour.
        /// </summary>
        public static string Generic_BackButtonText {
            get {
                return ResourceManager.GetString("Generic_BackButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} jusqu&apos;au {1}.
        /// </summary>
        public static string Generic_Between2Dates {
            get {
                return ResourceManager.GetString("Generic_Between2Dates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par jour.
        /// </summary>
        public static string Generic_ByDay {
            get {
                return ResourceManager.GetString("Generic_ByDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par mois.
        /// </summary>
        public static string Generic_ByMonth {
            get {
                return ResourceManager.GetString("Generic_ByMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par semaine.
        /// </summary>
        public static string Generic_ByWeek {
            get {
                return ResourceManager.GetString("Generic_ByWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string Generic_Cancel {
            get {
                return ResourceManager.GetString("Generic_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annulé.
        /// </summary>
        public static string Generic_Canceled {
            get {
                return ResourceManager.GetString("Generic_Canceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annulé par l&apos;utilisateur
        ///.
        /// </summary>
        public static string Generic_CancelledByUser {
            get {
                return ResourceManager.GetString("Generic_CancelledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} éléments cochés.
        /// </summary>
        public static string Generic_CheckedCountFormat_Plural_M {
            get {
                return ResourceManager.GetString("Generic_CheckedCountFormat_Plural_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} élément coché.
        /// </summary>
        public static string Generic_CheckedCountFormat_Singular_M {
            get {
                return ResourceManager.GetString("Generic_CheckedCountFormat_Singular_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir une image.
        /// </summary>
        public static string Generic_ChooseAnImage {
            get {
                return ResourceManager.GetString("Generic_ChooseAnImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string Generic_Close {
            get {
                return ResourceManager.GetString("Generic_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer l&apos;application.
        /// </summary>
        public static string Generic_CloseApp {
            get {
                return ResourceManager.GetString("Generic_CloseApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compléter.
        /// </summary>
        public static string Generic_Complete {
            get {
                return ResourceManager.GetString("Generic_Complete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminé.
        /// </summary>
        public static string Generic_Completed {
            get {
                return ResourceManager.GetString("Generic_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string Generic_Confirm {
            get {
                return ResourceManager.GetString("Generic_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copié.
        /// </summary>
        public static string Generic_Copied {
            get {
                return ResourceManager.GetString("Generic_Copied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copier.
        /// </summary>
        public static string Generic_Copy {
            get {
                return ResourceManager.GetString("Generic_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Copier le lien.
        /// </summary>
        public static string Generic_CopyLink {
            get {
                return ResourceManager.GetString("Generic_CopyLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actuellement.
        /// </summary>
        public static string Generic_Currently {
            get {
                return ResourceManager.GetString("Generic_Currently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à aaaa-MM-jj.
        /// </summary>
        public static string Generic_DateFormat {
            get {
                return ResourceManager.GetString("Generic_DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd MMMM yyyy ou dd MMM yyyy.
        /// </summary>
        public static string Generic_DateFullAndShortFormat {
            get {
                return ResourceManager.GetString("Generic_DateFullAndShortFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dddd dd MMM yyyy.
        /// </summary>
        public static string Generic_DateFullestFormat {
            get {
                return ResourceManager.GetString("Generic_DateFullestFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd MMMM yyyy.
        /// </summary>
        public static string Generic_DateFullFormat {
            get {
                return ResourceManager.GetString("Generic_DateFullFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à yyyy-MM-dd.
        /// </summary>
        public static string Generic_DateLongFormat {
            get {
                return ResourceManager.GetString("Generic_DateLongFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à yyyy-MM-dd - HH:mm.
        /// </summary>
        public static string Generic_DateLongHourMinuteFormat {
            get {
                return ResourceManager.GetString("Generic_DateLongHourMinuteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à__/__/____.
        /// </summary>
        public static string Generic_DateMaskDisplayFormat {
            get {
                return ResourceManager.GetString("Generic_DateMaskDisplayFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à00/00/0000.
        /// </summary>
        public static string Generic_DateMaskFormat {
            get {
                return ResourceManager.GetString("Generic_DateMaskFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à jj/MM/aaaa.
        /// </summary>
        public static string Generic_DatePlaceholder {
            get {
                return ResourceManager.GetString("Generic_DatePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à de dd/MM/yyyy à HH:mm.
        /// </summary>
        public static string Generic_DateTimeFormat {
            get {
                return ResourceManager.GetString("Generic_DateTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd MMMM yyyy à HH:mm ou dd MMM yyyy à HH:mm.
        /// </summary>
        public static string Generic_DateTimeFullAndShortHourMinuteFormat {
            get {
                return ResourceManager.GetString("Generic_DateTimeFullAndShortHourMinuteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd MMMM yyyy à HH:mm.
        /// </summary>
        public static string Generic_DateTimeFullHourMinuteFormat {
            get {
                return ResourceManager.GetString("Generic_DateTimeFullHourMinuteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à {0} à {1}.
        /// </summary>
        public static string Generic_DateTimeHourMinuteFormat {
            get {
                return ResourceManager.GetString("Generic_DateTimeHourMinuteFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à dd MMMM.
        /// </summary>
        public static string Generic_DateWithoutYearFormat {
            get {
                return ResourceManager.GetString("Generic_DateWithoutYearFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jour.
        /// </summary>
        public static string Generic_Day {
            get {
                return ResourceManager.GetString("Generic_Day", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fin de journée.
        /// </summary>
        public static string Generic_DayEnd {
            get {
                return ResourceManager.GetString("Generic_DayEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J.
        /// </summary>
        public static string Generic_DayFirstLetter {
            get {
                return ResourceManager.GetString("Generic_DayFirstLetter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Début de journée.
        /// </summary>
        public static string Generic_DayStart {
            get {
                return ResourceManager.GetString("Generic_DayStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string Generic_Delete {
            get {
                return ResourceManager.GetString("Generic_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer quand même.
        /// </summary>
        public static string Generic_DeleteAnyway {
            get {
                return ResourceManager.GetString("Generic_DeleteAnyway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas le droit de modifier ou supprimer cet élément.
        /// </summary>
        public static string Generic_DeleteForbidden {
            get {
                return ResourceManager.GetString("Generic_DeleteForbidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer définitivement.
        /// </summary>
        public static string Generic_DeletePermanently {
            get {
                return ResourceManager.GetString("Generic_DeletePermanently", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout décocher.
        /// </summary>
        public static string Generic_DeselectAll {
            get {
                return ResourceManager.GetString("Generic_DeselectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chien.
        /// </summary>
        public static string Generic_Dog {
            get {
                return ResourceManager.GetString("Generic_Dog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminé.
        /// </summary>
        public static string Generic_Done {
            get {
                return ResourceManager.GetString("Generic_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne plus afficher.
        /// </summary>
        public static string Generic_DoNotDisplayAnymore {
            get {
                return ResourceManager.GetString("Generic_DoNotDisplayAnymore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ...
        /// </summary>
        public static string Generic_DotDotDot {
            get {
                return ResourceManager.GetString("Generic_DotDotDot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger.
        /// </summary>
        public static string Generic_Download {
            get {
                return ResourceManager.GetString("Generic_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger sur l&apos;App Store.
        /// </summary>
        public static string Generic_DownloadOnAppStore {
            get {
                return ResourceManager.GetString("Generic_DownloadOnAppStore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DownloadOnAppStore.
        /// </summary>
        public static string Generic_DownloadOnAppStore_ImageName {
            get {
                return ResourceManager.GetString("Generic_DownloadOnAppStore_ImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger sur Google Play.
        /// </summary>
        public static string Generic_DownloadOnGooglePlay {
            get {
                return ResourceManager.GetString("Generic_DownloadOnGooglePlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DownloadOnGooglePlay.
        /// </summary>
        public static string Generic_DownloadOnGooglePlay_ImageName {
            get {
                return ResourceManager.GetString("Generic_DownloadOnGooglePlay_ImageName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ou scannez le QRCode ci-dessus.
        /// </summary>
        public static string Generic_DownloadQRCode_Description {
            get {
                return ResourceManager.GetString("Generic_DownloadQRCode_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dupliquer.
        /// </summary>
        public static string Generic_Duplicate {
            get {
                return ResourceManager.GetString("Generic_Duplicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de fin.
        /// </summary>
        public static string Generic_EndTime {
            get {
                return ResourceManager.GetString("Generic_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur.
        /// </summary>
        public static string Generic_Error {
            get {
                return ResourceManager.GetString("Generic_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous avons rencontré un problème.
        ///Code erreur : {0}.
        /// </summary>
        public static string Generic_ErrorMessage {
            get {
                return ResourceManager.GetString("Generic_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue.
        /// </summary>
        public static string Generic_ErrorTitle {
            get {
                return ResourceManager.GetString("Generic_ErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désolé, nous avons rencontré un problème inattendu, veuillez contacter votre administrateur s&apos;il persiste.
        /// </summary>
        public static string Generic_FatalErrorMessage {
            get {
                return ResourceManager.GetString("Generic_FatalErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette fonctionnalité est disponible uniquement online.
        /// </summary>
        public static string Generic_FeatureOnlyAvailableOnline {
            get {
                return ResourceManager.GetString("Generic_FeatureOnlyAvailableOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} requis.
        /// </summary>
        public static string Generic_FieldRequiredFormat {
            get {
                return ResourceManager.GetString("Generic_FieldRequiredFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les champs marqués d&apos;un * sont obligatoires.
        /// </summary>
        public static string Generic_FieldsRequired {
            get {
                return ResourceManager.GetString("Generic_FieldsRequired", resourceCulture);
            }
        }
    }
}
