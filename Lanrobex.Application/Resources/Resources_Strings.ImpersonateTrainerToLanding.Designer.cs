namespace Lanrobex.Application.Resources {
    /// <summary>
    ///   Classe de ressource fortement typée, pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    public partial class Resources_Strings {

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se désigner comme la personne :
        /// </summary>
        public static string ImpersonateTrainer_ImpersonateButtonText {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_ImpersonateButtonText", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous utilisez désormais l&apos;application en tant que l&apos;éducateur de &apos;{0}&apos;.
        /// </summary>
        public static string ImpersonateTrainer_ImpersonationSuccessfulFormat {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_ImpersonationSuccessfulFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à john.foe@example.com.
        /// </summary>
        public static string ImpersonateTrainer_PlaceholderEmail {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_PlaceholderEmail", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je ne suis plus l&apos;éducateur.
        /// </summary>
        public static string ImpersonateTrainer_RemoveImpersonation {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_RemoveImpersonation", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se désigner comme la personne.
        /// </summary>
        public static string ImpersonateTrainer_Title {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous ne trouvons pas d&apos;éducateur ayant le code d&apos;accès {0}.
        /// </summary>
        public static string ImpersonateTrainer_TrainerDoesNotExist {
            get {
                return ResourceManager.GetString("ImpersonateTrainer_TrainerDoesNotExist", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vrai/Faux.
        /// </summary>
        public static string Import_Comment_Boolean {
            get {
                return ResourceManager.GetString("Import_Comment_Boolean", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans le cas d&apos;un élevage, son chenil ou le lieu principal d&apos;élevage / un(e)amateur(trice) ou passionné(e), le chenil, la ville / une personne nourrisseuse, le lieu de vie / un(e) accueillant(e), autre, la ville / une personne qui représente la famille, sa ville.
        /// </summary>
        public static string Import_Comment_BreedLocation {
            get {
                return ResourceManager.GetString("Import_Comment_BreedLocation", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Race d&apos;éleveur ou race en standard : [nom de la race]. Si deux races d&apos;éleveur ou races sont listées, séparées par des virgules.
        /// </summary>
        public static string Import_Comment_Breeds {
            get {
                return ResourceManager.GetString("Import_Comment_Breeds", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mme, M., Monsieur, Madame, Madam, Madamoiselle, Miss, Mrs., Mrs, Mr., Mlle, Ms., Mademoiselle, M, MME, Mx, Mx., Dr, Dr., Docteur, Doctor, Maître, M, Maître.
        /// </summary>
        public static string Import_Comment_Civility {
            get {
                return ResourceManager.GetString("Import_Comment_Civility", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider les clubs canins constatés auprès de la société canine du maître-chien.
        /// </summary>
        public static string Import_Comment_CurrentDogLevels {
            get {
                return ResourceManager.GetString("Import_Comment_CurrentDogLevels", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Madame, Monsieur, Madam, Sir.
        /// </summary>
        public static string Import_Comment_Gender {
            get {
                return ResourceManager.GetString("Import_Comment_Gender", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisez le séparateur virgule pour lister les activités.
        /// </summary>
        public static string Import_Comment_MembershipActivities {
            get {
                return ResourceManager.GetString("Import_Comment_MembershipActivities", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette colonne est facultative. Décrit la fin de l&apos;adhésion au format &quot;dd/mm/yyyy&quot;.
        /// </summary>
        public static string Import_Comment_MembershipEndDate {
            get {
                return ResourceManager.GetString("Import_Comment_MembershipEndDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entrez une clé unique pour créer avec adhésion avec le même club que la prochaine ligne. Ne pas renseigner cette colonne sauf si vous voulez associer plusieurs clubs à un même chien. Le nombre de crédit sera le total de la colonne Q.
        /// </summary>
        public static string Import_Comment_MembershipImportReference {
            get {
                return ResourceManager.GetString("Import_Comment_MembershipImportReference", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette colonne est facultative. Le crédit d&apos;adhésion de cette activité sera mis à jour si une valeur positive est présente.
        /// </summary>
        public static string Import_Comment_MembershipNoActivityName {
            get {
                return ResourceManager.GetString("Import_Comment_MembershipNoActivityName", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à France, Canada, Switzerland.
        /// </summary>
        public static string Import_Comment_Origins {
            get {
                return ResourceManager.GetString("Import_Comment_Origins", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez si les crédits d&apos;adhésion doivent aussi être mis à jour..
        /// </summary>
        public static string Import_Error_ChooseWhetherUnitCountsShouldBeUpdated {
            get {
                return ResourceManager.GetString("Import_Error_ChooseWhetherUnitCountsShouldBeUpdated", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a plusieurs clients possibles pour 1 ligne.
        /// </summary>
        public static string Import_Error_ClientNotUnique {
            get {
                return ResourceManager.GetString("Import_Error_ClientNotUnique", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une colonne est relié à plusieurs champs.
        /// </summary>
        public static string Import_Error_ColumnAssociatedTwiceOrMore {
            get {
                return ResourceManager.GetString("Import_Error_ColumnAssociatedTwiceOrMore", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il manque une colonne&apos;.
        /// </summary>
        public static string Import_Error_ConditionnalRequiredColumnsNotDefined {
            get {
                return ResourceManager.GetString("Import_Error_ConditionnalRequiredColumnsNotDefined", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le chien est actif tandis que le client est archivé.
        /// </summary>
        public static string Import_Error_DogActiveOnClientArchived {
            get {
                return ResourceManager.GetString("Import_Error_DogActiveOnClientArchived", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a plusieurs chiens possibles pour 1 ligne.
        /// </summary>
        public static string Import_Error_DogNotUnique {
            get {
                return ResourceManager.GetString("Import_Error_DogNotUnique", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a une erreur dans votre fichier.
        /// </summary>
        public static string Import_Error_FileValidationFailed {
            get {
                return ResourceManager.GetString("Import_Error_FileValidationFailed", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas complètement respecté pour la colonne &apos;Archivé&apos; au {0}.ligne n°{1}.
        /// </summary>
        public static string Import_Error_Format_Archived_InconsistentFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Archived_InconsistentFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Bool_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Bool_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Breed_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Breed_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Civility_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Civility_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;{0} errors&apos;.
        /// </summary>
        public static string Import_Error_Format_ColumnErrorCountFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_ColumnErrorCountFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les dates doivent tenir en compte les mois contenant 31 jours et les années bissextiles.
        /// </summary>
        public static string Import_Error_Format_Date_Suggestion {
            get {
                return ResourceManager.GetString("Import_Error_Format_Date_Suggestion", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas une date correcte pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Date_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Date_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas une adresse mail correcte pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Email_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Email_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Gender_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Gender_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Level_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Level_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_MembershipActivities_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_MembershipActivities_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Origin_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Origin_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le format n&apos;est pas un numéro de téléphone correct pour la colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_Phone_TitleFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_Phone_TitleFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ligne n°{0}.
        /// </summary>
        public static string Import_Error_Format_RowErrorFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_RowErrorFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à contenu dans les colonnes &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_Format_RowErrorOtherFormat {
            get {
                return ResourceManager.GetString("Import_Error_Format_RowErrorOtherFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier n&apos;est pas un classeur Excel.
        /// </summary>
        public static string Import_Error_FormatNotSupported {
            get {
                return ResourceManager.GetString("Import_Error_FormatNotSupported", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot pour confirmer n&apos;est pas valide.
        /// </summary>
        public static string Import_Error_InvalidConfirmWord {
            get {
                return ResourceManager.GetString("Import_Error_InvalidConfirmWord", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier non valide.
        /// </summary>
        public static string Import_Error_InvalidFileTitle {
            get {
                return ResourceManager.GetString("Import_Error_InvalidFileTitle", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier renseigné n&apos;est pas au bon format. Il doit respecter les consignes demande.
        /// </summary>
        public static string Import_Error_InvalidFormatDescription {
            get {
                return ResourceManager.GetString("Import_Error_InvalidFormatDescription", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a plus d&apos;une feuille dans le fichier, nous allons l&apos;ignorer.
        /// </summary>
        public static string Import_Error_ManyWorksheetWarning {
            get {
                return ResourceManager.GetString("Import_Error_ManyWorksheetWarning", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a des erreurs sur les activités choisies.
        /// </summary>
        public static string Import_Error_MembershipActivitiesErrors {
            get {
                return ResourceManager.GetString("Import_Error_MembershipActivitiesErrors", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les dates de fin ou de début d&apos;adhésion comportent des erreurs.
        /// </summary>
        public static string Import_Error_MembershipDateErrors {
            get {
                return ResourceManager.GetString("Import_Error_MembershipDateErrors", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du club n&apos;est pas connu.
        /// </summary>
        public static string Import_Error_MembershipNameNotFound {
            get {
                return ResourceManager.GetString("Import_Error_MembershipNameNotFound", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a plusieurs adhésions possibles pour 1 ligne.
        /// </summary>
        public static string Import_Error_MembershipNotUnique {
            get {
                return ResourceManager.GetString("Import_Error_MembershipNotUnique", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La date de début de l&apos;adhésion ne peut pas être postérieure à la fin.
        /// </summary>
        public static string Import_Error_MembershipStartDateAfterEndDate {
            get {
                return ResourceManager.GetString("Import_Error_MembershipStartDateAfterEndDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de crédits n&apos;est pas correct.
        /// </summary>
        public static string Import_Error_MembershipUnitCount {
            get {
                return ResourceManager.GetString("Import_Error_MembershipUnitCount", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas d&apos;activité enregistrés.
        /// </summary>
        public static string Import_Error_NoActivities {
            get {
                return ResourceManager.GetString("Import_Error_NoActivities", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun client possible pour 1 ligne.
        /// </summary>
        public static string Import_Error_NoClient {
            get {
                return ResourceManager.GetString("Import_Error_NoClient", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas de niveau par défaut.
        /// </summary>
        public static string Import_Error_NoDefaultLevel {
            get {
                return ResourceManager.GetString("Import_Error_NoDefaultLevel", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune option n&apos;est sélectionnée.
        /// </summary>
        public static string Import_Error_NoOptionSelected {
            get {
                return ResourceManager.GetString("Import_Error_NoOptionSelected", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Onglet {0}.
        /// </summary>
        public static string Import_Error_NoRow {
            get {
                return ResourceManager.GetString("Import_Error_NoRow", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez avoir au moins 1 colonne dans l&apos;onglet n°{0}.
        /// </summary>
        public static string Import_Error_NotEnoughColumns {
            get {
                return ResourceManager.GetString("Import_Error_NotEnoughColumns", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas assez de lignes.
        /// </summary>
        public static string Import_Error_NotEnoughRows {
            get {
                return ResourceManager.GetString("Import_Error_NotEnoughRows", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas de feuille.
        /// </summary>
        public static string Import_Error_NoWorksheet {
            get {
                return ResourceManager.GetString("Import_Error_NoWorksheet", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La préparation des données a échoué.
        /// </summary>
        public static string Import_Error_PreparationFailed {
            get {
                return ResourceManager.GetString("Import_Error_PreparationFailed", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur est survenue lors de la lecture du fichier.
        /// </summary>
        public static string Import_Error_ProcessingFileError {
            get {
                return ResourceManager.GetString("Import_Error_ProcessingFileError", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il manque une colonne &apos;{0}&apos;.
        /// </summary>
        public static string Import_Error_RequiredColumnsNotDefined {
            get {
                return ResourceManager.GetString("Import_Error_RequiredColumnsNotDefined", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur pour la colonne &apos;{0}&apos; ne peut pas être vide.
        /// </summary>
        public static string Import_Error_RequiredValueNotDefined {
            get {
                return ResourceManager.GetString("Import_Error_RequiredValueNotDefined", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Données.
        /// </summary>
        public static string Import_GeneratedFile_TabDataName {
            get {
                return ResourceManager.GetString("Import_GeneratedFile_TabDataName", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Référentiel.
        /// </summary>
        public static string Import_GeneratedFile_TabReferenceName {
            get {
                return ResourceManager.GetString("Import_GeneratedFile_TabReferenceName", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier.
        /// </summary>
        public static string Import_GeneratedFileName {
            get {
                return ResourceManager.GetString("Import_GeneratedFileName", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En train de charger l&apos;import.
        /// </summary>
        public static string Import_LoadingMessage {
            get {
                return ResourceManager.GetString("Import_LoadingMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Race d&apos;éleveur ou race en standard.
        /// </summary>
        public static string Import_ReferenceData_Breeds {
            get {
                return ResourceManager.GetString("Import_ReferenceData_Breeds", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un référentiel vous est fourni dans un nouvel onglet pour vous faciliter cette tâche. Il contient diverses informations pour compléter le premier onglet.
        /// </summary>
        public static string Import_Step1_Description1 {
            get {
                return ResourceManager.GetString("Import_Step1_Description1", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans la case A1, on vous demande un code unique par ligne. Ce code n&apos;est utilisé que pour l&apos;import. Il vous permet de relier des cases les unes avec les autres. Si vous ne voulez pas importer de nouvelles colonnes (derrière N), vous pouvez ne rien mettre en A1.
        /// </summary>
        public static string Import_Step1_Description2 {
            get {
                return ResourceManager.GetString("Import_Step1_Description2", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un client
        /// </summary>
        public static string Import_Step1_Description3_Create {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_Create", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un client, un chien ou une adhésion.
        /// </summary>
        public static string Import_Step1_Description3_CreateMessage {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_CreateMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer un client
        /// </summary>
        public static string Import_Step1_Description3_Delete {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_Delete", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver les données d&apos;un client actif.
        /// </summary>
        public static string Import_Step1_Description3_DeleteMessage {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_DeleteMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour un client
        /// </summary>
        public static string Import_Step1_Description3_Update {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_Update", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour ou désarchiver un client, un chien ou une adhésion.
        /// </summary>
        public static string Import_Step1_Description3_UpdateMessage {
            get {
                return ResourceManager.GetString("Import_Step1_Description3_UpdateMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous allez préparer les données pour que nous puissions les importer.
        /// </summary>
        public static string Import_Step1_Title {
            get {
                return ResourceManager.GetString("Import_Step1_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un fichier
        /// </summary>
        public static string Import_Step2_ButtonTextChooseFile {
            get {
                return ResourceManager.GetString("Import_Step2_ButtonTextChooseFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à C&apos;est fait
        /// </summary>
        public static string Import_Step2_ButtonTextFileReady {
            get {
                return ResourceManager.GetString("Import_Step2_ButtonTextFileReady", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir le fichier
        /// </summary>
        public static string Import_Step2_ButtonTextOpenFile {
            get {
                return ResourceManager.GetString("Import_Step2_ButtonTextOpenFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager le fichier
        /// </summary>
        public static string Import_Step2_ButtonTextShareFile {
            get {
                return ResourceManager.GetString("Import_Step2_ButtonTextShareFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retrouvez dans le premier onglet les colonnes que vous pouvez utiliser.
        /// </summary>
        public static string Import_Step2_DescriptionDownload {
            get {
                return ResourceManager.GetString("Import_Step2_DescriptionDownload", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour référencer une nouvelle adhésion, vous devez indiquer au moins le nom d&apos;un club ou le nombre de crédit.&lt;br /&gt;
        ///Pour enregistrer une adhésion, n&apos;oubliez pas de choisir d&apos;ajouter de nouvelles colonnes sinon rien ne sera créé.
        /// </summary>
        public static string Import_Step2_DescriptionRequirements {
            get {
                return ResourceManager.GetString("Import_Step2_DescriptionRequirements", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un exemple de fichier concernant l&apos;ajout de nouveaux clients et de nouveaux chiens.
        /// </summary>
        public static string Import_Step2_ExampleFile {
            get {
                return ResourceManager.GetString("Import_Step2_ExampleFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désignez le fichier Excel.
        /// </summary>
        public static string Import_Step2_FilePickerTitle {
            get {
                return ResourceManager.GetString("Import_Step2_FilePickerTitle", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En train de préparer l&apos;ouverture du fichier.
        /// </summary>
        public static string Import_Step2_LoadingMessage {
            get {
                return ResourceManager.GetString("Import_Step2_LoadingMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;avez pas de fichier.
        /// </summary>
        public static string Import_Step2_NoFileTitle {
            get {
                return ResourceManager.GetString("Import_Step2_NoFileTitle", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger etpréparer le fichier.
        /// </summary>
        public static string Import_Step2_Title {
            get {
                return ResourceManager.GetString("Import_Step2_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisissez le fichier depuis votre mobile ou votre ordinateur. Ce fichier est enregistré sur nos serveurs le temps du traitement.
        /// </summary>
        public static string Import_Step3_Description {
            get {
                return ResourceManager.GetString("Import_Step3_Description", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fichier
        /// </summary>
        public static string Import_Step3_FileNameFormat {
            get {
                return ResourceManager.GetString("Import_Step3_FileNameFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non renseigné
        /// </summary>
        public static string Import_Step3_NotSet {
            get {
                return ResourceManager.GetString("Import_Step3_NotSet", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En train de lire le fichier.
        /// </summary>
        public static string Import_Step3_ReadingFileMessage {
            get {
                return ResourceManager.GetString("Import_Step3_ReadingFileMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez choisir votre fichier.
        /// </summary>
        public static string Import_Step3_Title {
            get {
                return ResourceManager.GetString("Import_Step3_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En train de valider le fichier.
        /// </summary>
        public static string Import_Step3_ValidatingMessage {
            get {
                return ResourceManager.GetString("Import_Step3_ValidatingMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous constatons si il y a les éléments qui identifient les clients :.
        /// </summary>
        public static string Import_Step4_ClientsIdentifiedBy {
            get {
                return ResourceManager.GetString("Import_Step4_ClientsIdentifiedBy", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminer.
        /// </summary>
        public static string Import_Step4_CompletedButtonText {
            get {
                return ResourceManager.GetString("Import_Step4_CompletedButtonText", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous venez d&apos;importer un fichier.
        /// </summary>
        public static string Import_Step4_CompletedMessage {
            get {
                return ResourceManager.GetString("Import_Step4_CompletedMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importation réalisée
        /// </summary>
        public static string Import_Step4_CompletedTitle {
            get {
                return ResourceManager.GetString("Import_Step4_CompletedTitle", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter des clients / chiens / adhésions
        /// </summary>
        public static string Import_Step4_Create {
            get {
                return ResourceManager.GetString("Import_Step4_Create", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un&lt;br /&gt;client.
        /// </summary>
        public static string Import_Step4_CreateCountFormat_Client {
            get {
                return ResourceManager.GetString("Import_Step4_CreateCountFormat_Client", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un&lt;br /&gt;chien.
        /// </summary>
        public static string Import_Step4_CreateCountFormat_Dog {
            get {
                return ResourceManager.GetString("Import_Step4_CreateCountFormat_Dog", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une&lt;br /&gt;adhésion.
        /// </summary>
        public static string Import_Step4_CreateCountFormat_Membership {
            get {
                return ResourceManager.GetString("Import_Step4_CreateCountFormat_Membership", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les clients, chiens et adhésions seront ajoutés dans l&apos;application.
        /// </summary>
        public static string Import_Step4_CreateMessage {
            get {
                return ResourceManager.GetString("Import_Step4_CreateMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à{0} clients n&apos;ont pas de chien à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_Multiple_NoDog_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_Multiple_NoDog_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à{0} client n&apos;a pas de chien à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_Multiple_NoDog_SingularFormat {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_Multiple_NoDog_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à{0} clients n&apos;ont pas d&apos;adhésion à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_Multiple_NoMembership_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_Multiple_NoMembership_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à{0} client n&apos;a pas d&apos;adhésion à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_Multiple_NoMembership_SingularFormat {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_Multiple_NoMembership_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à{0} clients sont notés dans votre fichier mais sans chien à ajouter.
        /// </summary>
        public static string Import_Step4_CreateWarning_Multiple_Title_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_Multiple_Title_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le client n&apos;a pas de chien à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_One_NoDog {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_One_NoDog", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le client n&apos;a pas d&apos;adhésion à ajouter dans votre application à la suite de cette manipulation.
        /// </summary>
        public static string Import_Step4_CreateWarning_One_NoMembership {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_One_NoMembership", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le client est noté dans votre fichier mais sans chien à ajouter.
        /// </summary>
        public static string Import_Step4_CreateWarning_One_Title {
            get {
                return ResourceManager.GetString("Import_Step4_CreateWarning_One_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone de danger.
        /// </summary>
        public static string Import_Step4_DangerZone {
            get {
                return ResourceManager.GetString("Import_Step4_DangerZone", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimez un client.
        /// </summary>
        public static string Import_Step4_DangerZoneButtonText {
            get {
                return ResourceManager.GetString("Import_Step4_DangerZoneButtonText", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer
        /// </summary>
        public static string Import_Step4_Delete {
            get {
                return ResourceManager.GetString("Import_Step4_Delete", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je vous remercie de ne supprimer la ligne que les clients sont responsables.
        /// </summary>
        public static string Import_Step4_Delete_Confirm {
            get {
                return ResourceManager.GetString("Import_Step4_Delete_Confirm", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SUPPRESSION.
        /// </summary>
        public static string Import_Step4_Delete_Confirm_Word {
            get {
                return ResourceManager.GetString("Import_Step4_Delete_Confirm_Word", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour confirmer, ajoutez ici le mot &quot;{0}&quot;.
        /// </summary>
        public static string Import_Step4_Delete_ConfirmPlaceholder {
            get {
                return ResourceManager.GetString("Import_Step4_Delete_ConfirmPlaceholder", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ATTENTION, vous êtes sur le point de&lt;br /&gt; supprimer le contenu d&apos;une ligne.
        /// </summary>
        public static string Import_Step4_Delete_Warning {
            get {
                return ResourceManager.GetString("Import_Step4_Delete_Warning", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver le dossier d&apos;un&lt;br /&gt;client.
        /// </summary>
        public static string Import_Step4_DeleteCountFormat_Client {
            get {
                return ResourceManager.GetString("Import_Step4_DeleteCountFormat_Client", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archiver le dossier d&apos;un&lt;br /&gt;chien.
        /// </summary>
        public static string Import_Step4_DeleteCountFormat_Dog {
            get {
                return ResourceManager.GetString("Import_Step4_DeleteCountFormat_Dog", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les clients seront archivés dans l&apos;application.
        /// </summary>
        public static string Import_Step4_DeleteMessage {
            get {
                return ResourceManager.GetString("Import_Step4_DeleteMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Y a t&apos;il de nouveaux clients avec leurs chiens et leurs adhésions sur le fichier que nous allons importer ?.
        /// </summary>
        public static string Import_Step4_Question {
            get {
                return ResourceManager.GetString("Import_Step4_Question", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En train de préparer le fichier.
        /// </summary>
        public static string Import_Step4_ReadingFileMessage {
            get {
                return ResourceManager.GetString("Import_Step4_ReadingFileMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez traiter les avertissements.
        /// </summary>
        public static string Import_Step4_ReviewWarnings {
            get {
                return ResourceManager.GetString("Import_Step4_ReviewWarnings", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer le fichier.
        /// </summary>
        public static string Import_Step4_Title {
            get {
                return ResourceManager.GetString("Import_Step4_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour les clients / chiens / adhésions.
        /// </summary>
        public static string Import_Step4_Update {
            get {
                return ResourceManager.GetString("Import_Step4_Update", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour le&lt;br /&gt;client.
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_Client {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_Client", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour le&lt;br /&gt;chien.
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_Dog {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_Dog", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter un&lt;br /&gt;chien.
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_DogInsert {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_DogInsert", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mettre à jour une&lt;br /&gt;adhésion.
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_Membership {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_Membership", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une&lt;br /&gt;adhésion.
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_MembershipInsert {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_MembershipInsert", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (s).
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_Suffix {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_Suffix", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à (s).
        /// </summary>
        public static string Import_Step4_UpdateCountFormat_SuffixInsert {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateCountFormat_SuffixInsert", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Des éléments de votre fichier sont déjà connus de nos lignes.
        /// </summary>
        public static string Import_Step4_UpdateMessage {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conserver les crédits actuels
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Plural {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Plural", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conserver le crédit actuel
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Singular {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Singular", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voir les crédits différents.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_ButtonTextViewDifferences {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_ButtonTextViewDifferences", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remplacer par les valeurs du fichier.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Plural {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Plural", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Remplacer par la valeur du fichier.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Singular {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Singular", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier ne contient pas de données pour un ou plusieurs des crédits d&apos;adhésion.{0}L&apos;application contient déjà des valeurs pour ces crédits des adhésions au lieu d&apos;importer 0.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_Description1_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_Description1_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fichier ne contient pas de données pour un ou plusieurs des crédits d&apos;adhésion.{0}L&apos;application contient déjà des valeurs pour ce crédit de l&apos;adhésion au lieu d&apos;importer 0.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_Description1_SingularFormat {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_Description1_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez vous utiliser les nouvelles valeurs ou conserver ces valeurs ?.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_Description2_Plural {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_Description2_Plural", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Souhaitez vous utiliser la nouvelle valeur ou conserver cette valeur ?.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_Description2_Singular {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_Description2_Singular", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Crédits d&apos;adhésion de vos clients pas mis à jour.
        /// </summary>
        public static string Import_Step4_UpdateWarningUnitCount_Title {
            get {
                return ResourceManager.GetString("Import_Step4_UpdateWarningUnitCount_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il a {0} avertissements.
        /// </summary>
        public static string Import_Step4_WarningCountFoundFormat {
            get {
                return ResourceManager.GetString("Import_Step4_WarningCountFoundFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les crédits d&apos;adhésion suivants ne sont pas restés identiques.{0}Application : {1}{0}Fichier : {2}.
        /// </summary>
        public static string Import_UnitCountDifference_Description_PluralFormat {
            get {
                return ResourceManager.GetString("Import_UnitCountDifference_Description_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le crédit d&apos;adhésion suivant n&apos;est pas restée identique.{0}Application : {1}{0}Fichier : {2}.
        /// </summary>
        public static string Import_UnitCountDifference_Description_SingularFormat {
            get {
                return ResourceManager.GetString("Import_UnitCountDifference_Description_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans l&apos;application.
        /// </summary>
        public static string Import_UnitCountDifference_InApplication {
            get {
                return ResourceManager.GetString("Import_UnitCountDifference_InApplication", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans votre fichier.
        /// </summary>
        public static string Import_UnitCountDifference_InYourFile {
            get {
                return ResourceManager.GetString("Import_UnitCountDifference_InYourFile", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différence de crédits d&apos;adhésion.
        /// </summary>
        public static string Import_UnitCountDifference_Title {
            get {
                return ResourceManager.GetString("Import_UnitCountDifference_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avertissement.
        /// </summary>
        public static string Import_Warning {
            get {
                return ResourceManager.GetString("Import_Warning", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les valeurs suivantes sont identiques au premier mais ils ne seront pas pris en compte pour les lignes suivantes {0}.
        /// </summary>
        public static string Import_Warning_AndOther_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Warning_AndOther_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur suivante est identique au premier mais il ne sera pas pris en compte pour les lignes suivantes {0}.
        /// </summary>
        public static string Import_Warning_AndOther_SingularFormat {
            get {
                return ResourceManager.GetString("Import_Warning_AndOther_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cet élément est préférable aux lignes n°{0}..
        /// </summary>
        public static string Import_Warning_AtRow_PluralFormat {
            get {
                return ResourceManager.GetString("Import_Warning_AtRow_PluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cet élément est préférable à la ligne n°{0}..
        /// </summary>
        public static string Import_Warning_AtRow_SingularFormat {
            get {
                return ResourceManager.GetString("Import_Warning_AtRow_SingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Importer quand même
        /// </summary>
        public static string Import_Warning_ButtonTextImportAnyway {
            get {
                return ResourceManager.GetString("Import_Warning_ButtonTextImportAnyway", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La ligne n&apos;a pas été un client car plusieurs clients sont trouvés pour les mêmes champs&apos;{0} ligne n°{1}.
        /// </summary>
        public static string Import_Warning_ClientIgnored_Duplicates {
            get {
                return ResourceManager.GetString("Import_Warning_ClientIgnored_Duplicates", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur &apos;{2}&apos; est remplacée par &apos;{3}&apos; au ligne n°{0} et colonne n°{1}..
        /// </summary>
        public static string Import_Warning_CouldNotConvertDate {
            get {
                return ResourceManager.GetString("Import_Warning_CouldNotConvertDate", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;activité {0} de la ligne n°{1} doit obligatoirement avoir des attributs en plus de sa case à cocher et la remise {2}. L&apos;activité &quot;&gt;&gt;Toutes les activités&lt;&lt; est utilisé à la place..
        /// </summary>
        public static string Import_Warning_DefaultMembershipActivitiesPluralFormat {
            get {
                return ResourceManager.GetString("Import_Warning_DefaultMembershipActivitiesPluralFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;activité de la ligne n°{0} doit obligatoirement avoir des attributs en plus de sa case à cocher et la remise {1}. L&apos;activité &quot;&gt;&gt;Toutes les activités&lt;&lt; est utilisé à la place..
        /// </summary>
        public static string Import_Warning_DefaultMembershipActivitiesSingularFormat {
            get {
                return ResourceManager.GetString("Import_Warning_DefaultMembershipActivitiesSingularFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La ligne n&apos;a pas été un chien car plusieurs chiens sont trouvés pour les mêmes champs&apos;{0} ligne n°{1}.
        /// </summary>
        public static string Import_Warning_DogIgnored_Duplicates {
            get {
                return ResourceManager.GetString("Import_Warning_DogIgnored_Duplicates", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La ligne n&apos;a pas été une adhésion car plusieurs adhésions sont trouvées pour les mêmes champs {0} ligne n°{1}.
        /// </summary>
        public static string Import_Warning_MembershipIgnored_Duplicates {
            get {
                return ResourceManager.GetString("Import_Warning_MembershipIgnored_Duplicates", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La ligne n&apos;a pas été une adhésion car plusieurs clubs sont trouvées pour les mêmes champs {0} de la donnée &quot;Identifiant de l&apos;adhésion à créer&quot; ligne n°{1}.
        /// </summary>
        public static string Import_Warning_MembershipIgnored_ImportReferenceNotFound {
            get {
                return ResourceManager.GetString("Import_Warning_MembershipIgnored_ImportReferenceNotFound", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} client{2} sont enregistrés sans chien au {1}ligne n°{3}..
        /// </summary>
        public static string Import_Warning_NoDogWarningHtmlFormat {
            get {
                return ResourceManager.GetString("Import_Warning_NoDogWarningHtmlFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} client{2} sont enregistrés sans adhésion au {1}ligne n°{3}..
        /// </summary>
        public static string Import_Warning_NoMembershipWarningHtmlFormat {
            get {
                return ResourceManager.GetString("Import_Warning_NoMembershipWarningHtmlFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ligne n°{0}..
        /// </summary>
        public static string Import_Warning_RowMessageFormat {
            get {
                return ResourceManager.GetString("Import_Warning_RowMessageFormat", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0}&apos; avertissements&apos;.
        /// </summary>
        public static string Import_WarningCount {
            get {
                return ResourceManager.GetString("Import_WarningCount", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous sommes désolés, votre demande de confirmation par adresse mail n&apos;est plus possible. Demandez un nouveau.
        /// </summary>
        public static string InitializeAccount_InvalidPasswordToken_ConfirmEmail {
            get {
                return ResourceManager.GetString("InitializeAccount_InvalidPasswordToken_ConfirmEmail", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous sommes désolés, votre demande de réinitialisation de votre mot de passe n&apos;est plus possible. Demandez un nouveau.
        /// </summary>
        public static string InitializeAccount_InvalidPasswordToken_ResetPassword {
            get {
                return ResourceManager.GetString("InitializeAccount_InvalidPasswordToken_ResetPassword", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nous sommes désolés, malheureusement nous n&apos;avons pas d&apos;association à votre demande..
        /// </summary>
        public static string InitializeAccount_NoAccountWithUserId {
            get {
                return ResourceManager.GetString("InitializeAccount_NoAccountWithUserId", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Renseignez votre mot de passe pour l&apos;organisation {0}.
        /// </summary>
        public static string InitializeAccountOrganisation_Description {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_Description", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour à la connexion.
        /// </summary>
        public static string InitializeAccountOrganisation_GoToConnection {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_GoToConnection", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour à l&apos;accueil.
        /// </summary>
        public static string InitializeAccountOrganisation_GoToHome {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_GoToHome", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmez votre mot de passe.
        /// </summary>
        public static string InitializeAccountOrganisation_PlaceholderConfirmPassword {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_PlaceholderConfirmPassword", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mot de passe.
        /// </summary>
        public static string InitializeAccountOrganisation_PlaceholderPassword {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_PlaceholderPassword", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser mon mot de passe.
        /// </summary>
        public static string InitializeAccountOrganisation_Reset {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_Reset", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le mot de passe a été créé.
        ///Il ne reste plus qu&apos;à vous connecter.
        ///.
        /// </summary>
        public static string InitializeAccountOrganisation_SuccessMessage {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_SuccessMessage", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser le mot de passe.
        /// </summary>
        public static string InitializeAccountOrganisation_Title {
            get {
                return ResourceManager.GetString("InitializeAccountOrganisation_Title", resourceCulture);
            }
        }
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisez notre service pour gérer les dossiers administratifs de vos clients.
        /// </summary>
        public static string Landing_Description {
            get {
                return ResourceManager.GetString("Landing_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez accéder à notre service depuis votre ordinateur.
        /// </summary>
        public static string Landing_DeviceDesktop {
            get {
                return ResourceManager.GetString("Landing_DeviceDesktop", resourceCulture);
            }
        }
    }
}
