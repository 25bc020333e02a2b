namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string EditShoppingPage_Title_Tailored {
            get {
                return ResourceManager.GetString("EditShoppingPage_Title_Tailored", resourceCulture);
            }
        }
        
        public static string Email_EmailUnknown {
            get {
                return ResourceManager.GetString("Email_EmailUnknown", resourceCulture);
            }
        }
        
        public static string Email_SendingError {
            get {
                return ResourceManager.GetString("Email_SendingError", resourceCulture);
            }
        }
        
        public static string Email_UnvalidatedEmailAccountNotFound {
            get {
                return ResourceManager.GetString("Email_UnvalidatedEmailAccountNotFound", resourceCulture);
            }
        }
        
        public static string EmailValidated_DescriptionError {
            get {
                return ResourceManager.GetString("EmailValidated_DescriptionError", resourceCulture);
            }
        }
        
        public static string EmailValidated_DescriptionValidated {
            get {
                return ResourceManager.GetString("EmailValidated_DescriptionValidated", resourceCulture);
            }
        }
        
        public static string EmailValidated_DescriptionValidating {
            get {
                return ResourceManager.GetString("EmailValidated_DescriptionValidating", resourceCulture);
            }
        }
        
        public static string EmailValidated_GoToConnection {
            get {
                return ResourceManager.GetString("EmailValidated_GoToConnection", resourceCulture);
            }
        }
        
        public static string EmailValidated_InvalidToken {
            get {
                return ResourceManager.GetString("EmailValidated_InvalidToken", resourceCulture);
            }
        }
        
        public static string EmailValidated_TitleError {
            get {
                return ResourceManager.GetString("EmailValidated_TitleError", resourceCulture);
            }
        }
        
        public static string EmailValidated_TitleValidated {
            get {
                return ResourceManager.GetString("EmailValidated_TitleValidated", resourceCulture);
            }
        }
        
        public static string EmailValidated_TitleValidating {
            get {
                return ResourceManager.GetString("EmailValidated_TitleValidating", resourceCulture);
            }
        }
        
        public static string Environment_Development {
            get {
                return ResourceManager.GetString("Environment_Development", resourceCulture);
            }
        }
        
        public static string Environment_Production {
            get {
                return ResourceManager.GetString("Environment_Production", resourceCulture);
            }
        }
        
        public static string Environment_Test {
            get {
                return ResourceManager.GetString("Environment_Test", resourceCulture);
            }
        }
        
        public static string Error_BadRequest {
            get {
                return ResourceManager.GetString("Error_BadRequest", resourceCulture);
            }
        }
        
        public static string Error_CannotDelete {
            get {
                return ResourceManager.GetString("Error_CannotDelete", resourceCulture);
            }
        }
        
        public static string Error_CannotDeleteTitle {
            get {
                return ResourceManager.GetString("Error_CannotDeleteTitle", resourceCulture);
            }
        }
        
        public static string Error_CannotUpdateIsEnabled {
            get {
                return ResourceManager.GetString("Error_CannotUpdateIsEnabled", resourceCulture);
            }
        }
        
        public static string Error_DataLoadingMessage {
            get {
                return ResourceManager.GetString("Error_DataLoadingMessage", resourceCulture);
            }
        }
        
        public static string Error_DataLoadingMessage_ServerErrorWithDetail {
            get {
                return ResourceManager.GetString("Error_DataLoadingMessage_ServerErrorWithDetail", resourceCulture);
            }
        }
        
        public static string Error_DataLoadingMessage_StayConnected {
            get {
                return ResourceManager.GetString("Error_DataLoadingMessage_StayConnected", resourceCulture);
            }
        }
        
        public static string Error_DataLoadingMessageWithDetail {
            get {
                return ResourceManager.GetString("Error_DataLoadingMessageWithDetail", resourceCulture);
            }
        }
        
        public static string Error_DataLoadingTitle {
            get {
                return ResourceManager.GetString("Error_DataLoadingTitle", resourceCulture);
            }
        }
        
        public static string Error_Date_Invalid {
            get {
                return ResourceManager.GetString("Error_Date_Invalid", resourceCulture);
            }
        }
        
        public static string Error_Date_InvalidFormat {
            get {
                return ResourceManager.GetString("Error_Date_InvalidFormat", resourceCulture);
            }
        }
        
        public static string Error_EndDateShouldBeGreaterThanStartDate {
            get {
                return ResourceManager.GetString("Error_EndDateShouldBeGreaterThanStartDate", resourceCulture);
            }
        }
        
        public static string Error_FailedToRetrieveOnlineData {
            get {
                return ResourceManager.GetString("Error_FailedToRetrieveOnlineData", resourceCulture);
            }
        }
        
        public static string Error_FieldNameShouldBeGreaterThanFormat {
            get {
                return ResourceManager.GetString("Error_FieldNameShouldBeGreaterThanFormat", resourceCulture);
            }
        }
        
        public static string Error_FieldsMissingOrInvalid {
            get {
                return ResourceManager.GetString("Error_FieldsMissingOrInvalid", resourceCulture);
            }
        }
        
        public static string Error_GenericMiddleware {
            get {
                return ResourceManager.GetString("Error_GenericMiddleware", resourceCulture);
            }
        }
        
        public static string Error_GenericMiddlewareUnauthorized {
            get {
                return ResourceManager.GetString("Error_GenericMiddlewareUnauthorized", resourceCulture);
            }
        }
        
        public static string Error_Logout {
            get {
                return ResourceManager.GetString("Error_Logout", resourceCulture);
            }
        }
        
        public static string Error_NoConnectivity {
            get {
                return ResourceManager.GetString("Error_NoConnectivity", resourceCulture);
            }
        }
        
        public static string Error_NoConnectivityTitle {
            get {
                return ResourceManager.GetString("Error_NoConnectivityTitle", resourceCulture);
            }
        }
        
        public static string Error_NoValidSelectedFile {
            get {
                return ResourceManager.GetString("Error_NoValidSelectedFile", resourceCulture);
            }
        }
        
        public static string Error_OperationFailed {
            get {
                return ResourceManager.GetString("Error_OperationFailed", resourceCulture);
            }
        }
        
        public static string Error_ReconnectionRequired_Message {
            get {
                return ResourceManager.GetString("Error_ReconnectionRequired_Message", resourceCulture);
            }
        }
        
        public static string Error_ReconnectionRequired_Title {
            get {
                return ResourceManager.GetString("Error_ReconnectionRequired_Title", resourceCulture);
            }
        }
        
        public static string Error_Recover {
            get {
                return ResourceManager.GetString("Error_Recover", resourceCulture);
            }
        }
        
        public static string Error_ReloadPage {
            get {
                return ResourceManager.GetString("Error_ReloadPage", resourceCulture);
            }
        }
        
        public static string Error_Retry {
            get {
                return ResourceManager.GetString("Error_Retry", resourceCulture);
            }
        }
        
        public static string Error_ServerError {
            get {
                return ResourceManager.GetString("Error_ServerError", resourceCulture);
            }
        }
        
        public static string Error_SomethingWentWrong {
            get {
                return ResourceManager.GetString("Error_SomethingWentWrong", resourceCulture);
            }
        }
        
        public static string Error_StartTimeShouldBeLessThanEndTime {
            get {
                return ResourceManager.GetString("Error_StartTimeShouldBeLessThanEndTime", resourceCulture);
            }
        }
        
        public static string Error_UnhandledError {
            get {
                return ResourceManager.GetString("Error_UnhandledError", resourceCulture);
            }
        }
        
        public static string Error_UnknownClientAddress {
            get {
                return ResourceManager.GetString("Error_UnknownClientAddress", resourceCulture);
            }
        }
        
        public static string Error_UnrecognizedPhoneNumber {
            get {
                return ResourceManager.GetString("Error_UnrecognizedPhoneNumber", resourceCulture);
            }
        }
        
        public static string Error_Web_SomethingWentWrongDev {
            get {
                return ResourceManager.GetString("Error_Web_SomethingWentWrongDev", resourceCulture);
            }
        }
        
        public static string Error_Web_SomethingWentWrongProd {
            get {
                return ResourceManager.GetString("Error_Web_SomethingWentWrongProd", resourceCulture);
            }
        }
        
        public static string ErrorWarningList_CounterFormat {
            get {
                return ResourceManager.GetString("ErrorWarningList_CounterFormat", resourceCulture);
            }
        }
        
        public static string ErrorWarningList_ErrorCount_PluralFormat {
            get {
                return ResourceManager.GetString("ErrorWarningList_ErrorCount_PluralFormat", resourceCulture);
            }
        }
        
        public static string ErrorWarningList_ErrorCount_SingularFormat {
            get {
                return ResourceManager.GetString("ErrorWarningList_ErrorCount_SingularFormat", resourceCulture);
            }
        }
        
        public static string ErrorWarningList_WarningCount_PluralFormat {
            get {
                return ResourceManager.GetString("ErrorWarningList_WarningCount_PluralFormat", resourceCulture);
            }
        }
        
        public static string ErrorWarningList_WarningCount_SingularFormat {
            get {
                return ResourceManager.GetString("ErrorWarningList_WarningCount_SingularFormat", resourceCulture);
            }
        }
        
        public static string ExistsClient_ExistingClientButtonText {
            get {
                return ResourceManager.GetString("ExistsClient_ExistingClientButtonText", resourceCulture);
            }
        }
        
        public static string ExistsClient_Message {
            get {
                return ResourceManager.GetString("ExistsClient_Message", resourceCulture);
            }
        }
        
        public static string ExistsClient_NewClientButtonText {
            get {
                return ResourceManager.GetString("ExistsClient_NewClientButtonText", resourceCulture);
            }
        }
        
        public static string ExtendMembershipList_SubTitleFormat_Plural {
            get {
                return ResourceManager.GetString("ExtendMembershipList_SubTitleFormat_Plural", resourceCulture);
            }
        }
        
        public static string ExtendMembershipList_SubTitleFormat_Singular {
            get {
                return ResourceManager.GetString("ExtendMembershipList_SubTitleFormat_Singular", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmButtonText {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmButtonText", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmMessage1Format_Plural {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmMessage1Format_Plural", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmMessage1Format_Singular {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmMessage1Format_Singular", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmMessage2Format_Plural {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmMessage2Format_Plural", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmMessage2Format_Singular {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmMessage2Format_Singular", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmMessage3 {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmMessage3", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ConfirmTitle {
            get {
                return ResourceManager.GetString("ExtendMemberships_ConfirmTitle", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_DefaultReasonForClosureFormat {
            get {
                return ResourceManager.GetString("ExtendMemberships_DefaultReasonForClosureFormat", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_Description {
            get {
                return ResourceManager.GetString("ExtendMemberships_Description", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_EmptyStateTitle {
            get {
                return ResourceManager.GetString("ExtendMemberships_EmptyStateTitle", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_Error_MembershipWithoutEndDateFormat_Plural {
            get {
                return ResourceManager.GetString("ExtendMemberships_Error_MembershipWithoutEndDateFormat_Plural", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_Error_MembershipWithoutEndDateFormat_Singular {
            get {
                return ResourceManager.GetString("ExtendMemberships_Error_MembershipWithoutEndDateFormat_Singular", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_Error_PleaseSelectDatLeastOneMembership {
            get {
                return ResourceManager.GetString("ExtendMemberships_Error_PleaseSelectDatLeastOneMembership", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_ExtendButtonText {
            get {
                return ResourceManager.GetString("ExtendMemberships_ExtendButtonText", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldHeader_Duration {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldHeader_Duration", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldHeader_Memberships {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldHeader_Memberships", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldHeader_Reason {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldHeader_Reason", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldHeader_SendEmailToClients {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldHeader_SendEmailToClients", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldHeader_SendEmailToClientsDetail {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldHeader_SendEmailToClientsDetail", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_FieldLabel_DayCount {
            get {
                return ResourceManager.GetString("ExtendMemberships_FieldLabel_DayCount", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_MembershipCheckDescription {
            get {
                return ResourceManager.GetString("ExtendMemberships_MembershipCheckDescription", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_MembershipDescription_ActiveBetweenFormat {
            get {
                return ResourceManager.GetString("ExtendMemberships_MembershipDescription_ActiveBetweenFormat", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_MembershipDescription_NoneActiveBetweenFormat {
            get {
                return ResourceManager.GetString("ExtendMemberships_MembershipDescription_NoneActiveBetweenFormat", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_Title {
            get {
                return ResourceManager.GetString("ExtendMemberships_Title", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_X_Format_Plural {
            get {
                return ResourceManager.GetString("ExtendMemberships_X_Format_Plural", resourceCulture);
            }
        }
        
        public static string ExtendMemberships_X_Format_Singular {
            get {
                return ResourceManager.GetString("ExtendMemberships_X_Format_Singular", resourceCulture);
            }
        }
        
        public static string Features_SubTitle_Format {
            get {
                return ResourceManager.GetString("Features_SubTitle_Format", resourceCulture);
            }
        }
        
        public static string Features_Title {
            get {
                return ResourceManager.GetString("Features_Title", resourceCulture);
            }
        }
        
        public static string FieldLabel_Activities_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Activities_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_Date {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_Date", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_DogLevelsRequired {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_DogLevelsRequired", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_EndTime {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_EndTime", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_IsDogRequired {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_IsDogRequired", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_IsReservableOnline {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_IsReservableOnline", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MaxActiveClientCount {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MaxActiveClientCount", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MaxInactiveClientCount {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MaxInactiveClientCount", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MaxProspectCount {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MaxProspectCount", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MessageForActiveClients {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MessageForActiveClients", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MessageForInactiveClients {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MessageForInactiveClients", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_MessageForProspects {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_MessageForProspects", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_Repeat {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_Repeat", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_ScheduleColorHex {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_ScheduleColorHex", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_StartDate {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_StartDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Appointments_StartTime {
            get {
                return ResourceManager.GetString("FieldLabel_Appointments_StartTime", resourceCulture);
            }
        }
        
        public static string FieldLabel_Archived {
            get {
                return ResourceManager.GetString("FieldLabel_Archived", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_ContentHtml {
            get {
                return ResourceManager.GetString("FieldLabel_Article_ContentHtml", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_HeaderType {
            get {
                return ResourceManager.GetString("FieldLabel_Article_HeaderType", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_Image {
            get {
                return ResourceManager.GetString("FieldLabel_Article_Image", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_IsListed {
            get {
                return ResourceManager.GetString("FieldLabel_Article_IsListed", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_OgDescription {
            get {
                return ResourceManager.GetString("FieldLabel_Article_OgDescription", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_OgImage {
            get {
                return ResourceManager.GetString("FieldLabel_Article_OgImage", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_OgTitle {
            get {
                return ResourceManager.GetString("FieldLabel_Article_OgTitle", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_OgVideo {
            get {
                return ResourceManager.GetString("FieldLabel_Article_OgVideo", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_Title {
            get {
                return ResourceManager.GetString("FieldLabel_Article_Title", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_VideoUrl {
            get {
                return ResourceManager.GetString("FieldLabel_Article_VideoUrl", resourceCulture);
            }
        }
        
        public static string FieldLabel_Article_VideoUrlDescription {
            get {
                return ResourceManager.GetString("FieldLabel_Article_VideoUrlDescription", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Address {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Address", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Address1 {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Address1", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Address2 {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Address2", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Address3 {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Address3", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_AddressComment {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_AddressComment", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_AddressComplement {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_AddressComplement", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_BirthDate {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_BirthDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_City {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_City", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Civility {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Civility", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_ContactComment {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_ContactComment", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Email {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Email", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_ExternalId {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_ExternalId", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_FirstName {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_FirstName", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_LastName {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_LastName", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Organisation {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Organisation", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Phone1 {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Phone1", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_Phone2 {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_Phone2", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_PrivateComment {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_PrivateComment", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_RegistrationDate {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_RegistrationDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Clients_ZipCode {
            get {
                return ResourceManager.GetString("FieldLabel_Clients_ZipCode", resourceCulture);
            }
        }
        
        public static string FieldLabel_ClosureMessage_MessageFormat {
            get {
                return ResourceManager.GetString("FieldLabel_ClosureMessage_MessageFormat", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_AggressiveConspecific {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_AggressiveConspecific", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_AggressiveHuman {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_AggressiveHuman", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_BehaviorComment {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_BehaviorComment", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_BirthDate {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_BirthDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Breed {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Breed", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_BreedSecondary {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_BreedSecondary", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_ClientOwner {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_ClientOwner", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_CurrentDogLevel {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_CurrentDogLevel", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Fearful {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Fearful", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Gender {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Gender", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_GeneralComment {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_GeneralComment", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_IsNeutered {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_IsNeutered", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_IsNeutered_False {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_IsNeutered_False", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_IsNeutered_Indeterminate {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_IsNeutered_Indeterminate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_IsNeutered_True {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_IsNeutered_True", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_LicenseChecked {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_LicenseChecked", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_OrganisationImageIdLogo {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_OrganisationImageIdLogo", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Origin {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Origin", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_Reactive {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_Reactive", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_VaccineChecked {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_VaccineChecked", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_VeterinaryName {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_VeterinaryName", resourceCulture);
            }
        }
        
        public static string FieldLabel_Dogs_WorkWithMuzzle {
            get {
                return ResourceManager.GetString("FieldLabel_Dogs_WorkWithMuzzle", resourceCulture);
            }
        }
        
        public static string FieldLabel_ExtendMembership_Reason {
            get {
                return ResourceManager.GetString("FieldLabel_ExtendMembership_Reason", resourceCulture);
            }
        }
        
        public static string FieldLabel_ImpersonateClients_SearchText {
            get {
                return ResourceManager.GetString("FieldLabel_ImpersonateClients_SearchText", resourceCulture);
            }
        }
        
        public static string FieldLabel_Levels_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Levels_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Locations_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Locations_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Login_Email {
            get {
                return ResourceManager.GetString("FieldLabel_Login_Email", resourceCulture);
            }
        }
        
        public static string FieldLabel_Login_Password {
            get {
                return ResourceManager.GetString("FieldLabel_Login_Password", resourceCulture);
            }
        }
        
        public static string FieldLabel_Login_Token {
            get {
                return ResourceManager.GetString("FieldLabel_Login_Token", resourceCulture);
            }
        }
        
        public static string FieldLabel_MembershipActivities_RemainingUnitCount {
            get {
                return ResourceManager.GetString("FieldLabel_MembershipActivities_RemainingUnitCount", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_Activities {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_Activities", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_EndDate {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_EndDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_ImportReference {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_ImportReference", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_Message {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_Message", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_Memberships_StartDate {
            get {
                return ResourceManager.GetString("FieldLabel_Memberships_StartDate", resourceCulture);
            }
        }
        
        public static string FieldLabel_Notes_Text {
            get {
                return ResourceManager.GetString("FieldLabel_Notes_Text", resourceCulture);
            }
        }
        
        public static string FieldLabel_Offers_Name {
            get {
                return ResourceManager.GetString("FieldLabel_Offers_Name", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_Civility {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_Civility", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_DogName {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_DogName", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_Email {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_Email", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_FirstName {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_FirstName", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_LastName {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_LastName", resourceCulture);
            }
        }
        
        public static string FieldLabel_PendingProspects_Phone {
            get {
                return ResourceManager.GetString("FieldLabel_PendingProspects_Phone", resourceCulture);
            }
        }
        
        public static string FieldLabel_Register_ConfirmPassword {
            get {
                return ResourceManager.GetString("FieldLabel_Register_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string FieldLabel_Register_Email {
            get {
                return ResourceManager.GetString("FieldLabel_Register_Email", resourceCulture);
            }
        }
        
        public static string FieldLabel_Register_IsoCountryCode {
            get {
                return ResourceManager.GetString("FieldLabel_Register_IsoCountryCode", resourceCulture);
            }
        }
    }
}
