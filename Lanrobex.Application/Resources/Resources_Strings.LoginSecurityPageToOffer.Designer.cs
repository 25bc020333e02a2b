namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string LoginSecurityPage_MessageActivateBiometry {
            get {
                return ResourceManager.GetString("LoginSecurityPage_MessageActivateBiometry", resourceCulture);
            }
        }

        public static string LoginSecurityPage_OfferBiometryAtStartup {
            get {
                return ResourceManager.GetString("LoginSecurityPage_OfferBiometryAtStartup", resourceCulture);
            }
        }

        public static string LoginSecurityPage_Title {
            get {
                return ResourceManager.GetString("LoginSecurityPage_Title", resourceCulture);
            }
        }
        
        public static string LogoLanrobexAppDarkWithText {
            get {
                return ResourceManager.GetString("LogoLanrobexAppDarkWithText", resourceCulture);
            }
        }
        
        public static string LogoLanrobexAppLightWithText {
            get {
                return ResourceManager.GetString("LogoLanrobexAppLightWithText", resourceCulture);
            }
        }
        
        public static string Logout_Message {
            get {
                return ResourceManager.GetString("Logout_Message", resourceCulture);
            }
        }
        
        public static string LogoYourLogo {
            get {
                return ResourceManager.GetString("LogoYourLogo", resourceCulture);
            }
        }
        
        public static string Membership_Completed {
            get {
                return ResourceManager.GetString("Membership_Completed", resourceCulture);
            }
        }
        
        public static string Membership_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Membership_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Membership_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Membership_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Membership_ForbiddenDeleteMessage {
            get {
                return ResourceManager.GetString("Membership_ForbiddenDeleteMessage", resourceCulture);
            }
        }
        
        public static string Membership_Suspended {
            get {
                return ResourceManager.GetString("Membership_Suspended", resourceCulture);
            }
        }
        
        public static string Membership_ValidityLimitExpiredFormat {
            get {
                return ResourceManager.GetString("Membership_ValidityLimitExpiredFormat", resourceCulture);
            }
        }
        
        public static string Membership_ValidityLimitFormat {
            get {
                return ResourceManager.GetString("Membership_ValidityLimitFormat", resourceCulture);
            }
        }
        
        public static string MembershipActivity_DepletedUnits {
            get {
                return ResourceManager.GetString("MembershipActivity_DepletedUnits", resourceCulture);
            }
        }
        
        public static string MembershipActivity_RemainingUnitCountFormat_Plural {
            get {
                return ResourceManager.GetString("MembershipActivity_RemainingUnitCountFormat_Plural", resourceCulture);
            }
        }
        
        public static string MembershipActivity_RemainingUnitCountFormat_Singular {
            get {
                return ResourceManager.GetString("MembershipActivity_RemainingUnitCountFormat_Singular", resourceCulture);
            }
        }
        
        public static string MembershipActivity_ReservationReasonFormat {
            get {
                return ResourceManager.GetString("MembershipActivity_ReservationReasonFormat", resourceCulture);
            }
        }
        
        public static string MembershipActivity_UnlimitedUnits {
            get {
                return ResourceManager.GetString("MembershipActivity_UnlimitedUnits", resourceCulture);
            }
        }
        
        public static string MembershipDetail_CompletedMessage {
            get {
                return ResourceManager.GetString("MembershipDetail_CompletedMessage", resourceCulture);
            }
        }
        
        public static string MembershipDetail_ConfirmSuspendCancelMessage {
            get {
                return ResourceManager.GetString("MembershipDetail_ConfirmSuspendCancelMessage", resourceCulture);
            }
        }
        
        public static string MembershipDetail_ConfirmSuspendCancelTitle {
            get {
                return ResourceManager.GetString("MembershipDetail_ConfirmSuspendCancelTitle", resourceCulture);
            }
        }
        
        public static string MembershipDetail_ConfirmSuspendMessage {
            get {
                return ResourceManager.GetString("MembershipDetail_ConfirmSuspendMessage", resourceCulture);
            }
        }
        
        public static string MembershipDetail_ConfirmSuspendTitle {
            get {
                return ResourceManager.GetString("MembershipDetail_ConfirmSuspendTitle", resourceCulture);
            }
        }
        
        public static string MembershipDetail_HistoryDatePrefix {
            get {
                return ResourceManager.GetString("MembershipDetail_HistoryDatePrefix", resourceCulture);
            }
        }
        
        public static string MembershipDetail_HistoryLoading {
            get {
                return ResourceManager.GetString("MembershipDetail_HistoryLoading", resourceCulture);
            }
        }
        
        public static string MembershipDetail_Message {
            get {
                return ResourceManager.GetString("MembershipDetail_Message", resourceCulture);
            }
        }
        
        public static string MembershipDetail_NoHistory {
            get {
                return ResourceManager.GetString("MembershipDetail_NoHistory", resourceCulture);
            }
        }
        
        public static string MembershipDetail_OrderDescription {
            get {
                return ResourceManager.GetString("MembershipDetail_OrderDescription", resourceCulture);
            }
        }
        
        public static string MembershipDetail_Separator_Activity {
            get {
                return ResourceManager.GetString("MembershipDetail_Separator_Activity", resourceCulture);
            }
        }
        
        public static string MembershipDetail_Separator_History {
            get {
                return ResourceManager.GetString("MembershipDetail_Separator_History", resourceCulture);
            }
        }
        
        public static string MembershipDetail_SuspendedMessage {
            get {
                return ResourceManager.GetString("MembershipDetail_SuspendedMessage", resourceCulture);
            }
        }
        
        public static string MembershipDetail_Title {
            get {
                return ResourceManager.GetString("MembershipDetail_Title", resourceCulture);
            }
        }
        
        public static string MembershipHistory_Added {
            get {
                return ResourceManager.GetString("MembershipHistory_Added", resourceCulture);
            }
        }
        
        public static string MembershipHistory_CancelationMessageFromReservationFormat {
            get {
                return ResourceManager.GetString("MembershipHistory_CancelationMessageFromReservationFormat", resourceCulture);
            }
        }
        
        public static string MembershipHistory_ChangeType_Duration {
            get {
                return ResourceManager.GetString("MembershipHistory_ChangeType_Duration", resourceCulture);
            }
        }
        
        public static string MembershipHistory_ChangeType_Name {
            get {
                return ResourceManager.GetString("MembershipHistory_ChangeType_Name", resourceCulture);
            }
        }
        
        public static string MembershipHistory_ChangeType_Suspend {
            get {
                return ResourceManager.GetString("MembershipHistory_ChangeType_Suspend", resourceCulture);
            }
        }
        
        public static string MembershipHistory_DateChanged {
            get {
                return ResourceManager.GetString("MembershipHistory_DateChanged", resourceCulture);
            }
        }
        
        public static string MembershipHistory_Deleted {
            get {
                return ResourceManager.GetString("MembershipHistory_Deleted", resourceCulture);
            }
        }
        
        public static string MembershipHistory_FromDateFormat {
            get {
                return ResourceManager.GetString("MembershipHistory_FromDateFormat", resourceCulture);
            }
        }
        
        public static string MembershipHistory_FromDateToDateFormat {
            get {
                return ResourceManager.GetString("MembershipHistory_FromDateToDateFormat", resourceCulture);
            }
        }
        
        public static string MembershipHistory_SuspensionAdded {
            get {
                return ResourceManager.GetString("MembershipHistory_SuspensionAdded", resourceCulture);
            }
        }
        
        public static string MembershipHistory_SuspensionRemoved {
            get {
                return ResourceManager.GetString("MembershipHistory_SuspensionRemoved", resourceCulture);
            }
        }
        
        public static string MembershipHistory_UnitCountChanged_Plural {
            get {
                return ResourceManager.GetString("MembershipHistory_UnitCountChanged_Plural", resourceCulture);
            }
        }
        
        public static string MembershipHistory_UnitCountChanged_Singular {
            get {
                return ResourceManager.GetString("MembershipHistory_UnitCountChanged_Singular", resourceCulture);
            }
        }
        
        public static string MembershipList_EmptyState {
            get {
                return ResourceManager.GetString("MembershipList_EmptyState", resourceCulture);
            }
        }
        
        public static string MembershipList_TitleFormat_Plural {
            get {
                return ResourceManager.GetString("MembershipList_TitleFormat_Plural", resourceCulture);
            }
        }
        
        public static string MembershipList_TitleFormat_Singular {
            get {
                return ResourceManager.GetString("MembershipList_TitleFormat_Singular", resourceCulture);
            }
        }
        
        public static string MembershipStatus_AsClientType_Completed {
            get {
                return ResourceManager.GetString("MembershipStatus_AsClientType_Completed", resourceCulture);
            }
        }
        
        public static string MembershipStatus_AsClientType_NoMembership {
            get {
                return ResourceManager.GetString("MembershipStatus_AsClientType_NoMembership", resourceCulture);
            }
        }
        
        public static string MembershipStatus_AsClientType_Ongoing {
            get {
                return ResourceManager.GetString("MembershipStatus_AsClientType_Ongoing", resourceCulture);
            }
        }
        
        public static string MembershipStatus_AsClientType_Suspended {
            get {
                return ResourceManager.GetString("MembershipStatus_AsClientType_Suspended", resourceCulture);
            }
        }
        
        public static string MembershipStatus_Completed {
            get {
                return ResourceManager.GetString("MembershipStatus_Completed", resourceCulture);
            }
        }
        
        public static string MembershipStatus_NoMembership {
            get {
                return ResourceManager.GetString("MembershipStatus_NoMembership", resourceCulture);
            }
        }
        
        public static string MembershipStatus_Ongoing {
            get {
                return ResourceManager.GetString("MembershipStatus_Ongoing", resourceCulture);
            }
        }
        
        public static string MembershipStatus_Suspended {
            get {
                return ResourceManager.GetString("MembershipStatus_Suspended", resourceCulture);
            }
        }
        
        public static string MembershipSummary_NoNewMembership {
            get {
                return ResourceManager.GetString("MembershipSummary_NoNewMembership", resourceCulture);
            }
        }
        
        public static string MenuMobile_Clients {
            get {
                return ResourceManager.GetString("MenuMobile_Clients", resourceCulture);
            }
        }
        
        public static string MenuMobile_Contact {
            get {
                return ResourceManager.GetString("MenuMobile_Contact", resourceCulture);
            }
        }
        
        public static string MenuMobile_Courses {
            get {
                return ResourceManager.GetString("MenuMobile_Courses", resourceCulture);
            }
        }
        
        public static string MenuMobile_Dashboard {
            get {
                return ResourceManager.GetString("MenuMobile_Dashboard", resourceCulture);
            }
        }
        
        public static string MenuMobile_Dogs {
            get {
                return ResourceManager.GetString("MenuMobile_Dogs", resourceCulture);
            }
        }
        
        public static string MenuMobile_Exercices {
            get {
                return ResourceManager.GetString("MenuMobile_Exercices", resourceCulture);
            }
        }
        
        public static string MenuMobile_Logout {
            get {
                return ResourceManager.GetString("MenuMobile_Logout", resourceCulture);
            }
        }
        
        public static string MenuMobile_Settings {
            get {
                return ResourceManager.GetString("MenuMobile_Settings", resourceCulture);
            }
        }
        
        public static string MenuMobile_Subscribe {
            get {
                return ResourceManager.GetString("MenuMobile_Subscribe", resourceCulture);
            }
        }
        
        public static string MenuMobile_Tutorial {
            get {
                return ResourceManager.GetString("MenuMobile_Tutorial", resourceCulture);
            }
        }
        
        public static string MenuMobile_Videos {
            get {
                return ResourceManager.GetString("MenuMobile_Videos", resourceCulture);
            }
        }
        
        public static string MyAccount_CurrentPeriodEnd {
            get {
                return ResourceManager.GetString("MyAccount_CurrentPeriodEnd", resourceCulture);
            }
        }
        
        public static string MyAccount_DangerSection {
            get {
                return ResourceManager.GetString("MyAccount_DangerSection", resourceCulture);
            }
        }
        
        public static string MyAccount_DeleteAccountText {
            get {
                return ResourceManager.GetString("MyAccount_DeleteAccountText", resourceCulture);
            }
        }
        
        public static string MyAccount_ManageBillingAccount {
            get {
                return ResourceManager.GetString("MyAccount_ManageBillingAccount", resourceCulture);
            }
        }
        
        public static string MyAccount_ManageSubscriptions {
            get {
                return ResourceManager.GetString("MyAccount_ManageSubscriptions", resourceCulture);
            }
        }
        
        public static string MyAccount_MySubscription {
            get {
                return ResourceManager.GetString("MyAccount_MySubscription", resourceCulture);
            }
        }
        
        public static string MyAccount_NoActiveSubscription {
            get {
                return ResourceManager.GetString("MyAccount_NoActiveSubscription", resourceCulture);
            }
        }
        
        public static string MyAccount_OrganisationLogo {
            get {
                return ResourceManager.GetString("MyAccount_OrganisationLogo", resourceCulture);
            }
        }
        
        public static string MyAccount_OrganisationLogo_RecommendedSize {
            get {
                return ResourceManager.GetString("MyAccount_OrganisationLogo_RecommendedSize", resourceCulture);
            }
        }
        
        public static string MyAccount_PlaceholderUserName {
            get {
                return ResourceManager.GetString("MyAccount_PlaceholderUserName", resourceCulture);
            }
        }
        
        public static string MyAccount_SaveButtonText {
            get {
                return ResourceManager.GetString("MyAccount_SaveButtonText", resourceCulture);
            }
        }
        
        public static string MyAccount_SavedMessage {
            get {
                return ResourceManager.GetString("MyAccount_SavedMessage", resourceCulture);
            }
        }
        
        public static string MyAccount_SomeoneElseInOrganisationHasSubscriptionInAction {
            get {
                return ResourceManager.GetString("MyAccount_SomeoneElseInOrganisationHasSubscriptionInAction", resourceCulture);
            }
        }
        
        public static string MyAccount_StartDate {
            get {
                return ResourceManager.GetString("MyAccount_StartDate", resourceCulture);
            }
        }
        
        public static string MyAccount_Subscribe {
            get {
                return ResourceManager.GetString("MyAccount_Subscribe", resourceCulture);
            }
        }
        
        public static string MyAccount_Subscription {
            get {
                return ResourceManager.GetString("MyAccount_Subscription", resourceCulture);
            }
        }
        
        public static string MyAccount_SubscriptionRenewal {
            get {
                return ResourceManager.GetString("MyAccount_SubscriptionRenewal", resourceCulture);
            }
        }
        
        public static string MyAccount_SubscriptionRenewalAuto {
            get {
                return ResourceManager.GetString("MyAccount_SubscriptionRenewalAuto", resourceCulture);
            }
        }
        
        public static string MyAccount_SubscriptionRenewalStopped {
            get {
                return ResourceManager.GetString("MyAccount_SubscriptionRenewalStopped", resourceCulture);
            }
        }
        
        public static string MyAccount_SubscriptionSection {
            get {
                return ResourceManager.GetString("MyAccount_SubscriptionSection", resourceCulture);
            }
        }
        
        public static string MyAccount_SubscriptionStatus {
            get {
                return ResourceManager.GetString("MyAccount_SubscriptionStatus", resourceCulture);
            }
        }
        
        public static string MyAccount_Title {
            get {
                return ResourceManager.GetString("MyAccount_Title", resourceCulture);
            }
        }
        
        public static string MyAccount_UserName {
            get {
                return ResourceManager.GetString("MyAccount_UserName", resourceCulture);
            }
        }
        
        public static string MyData_ClearLocalDataButtonText {
            get {
                return ResourceManager.GetString("MyData_ClearLocalDataButtonText", resourceCulture);
            }
        }
        
        public static string MyData_ClearLocalDataConfirmButtonText {
            get {
                return ResourceManager.GetString("MyData_ClearLocalDataConfirmButtonText", resourceCulture);
            }
        }
        
        public static string MyData_ClearLocalDataConfirmText {
            get {
                return ResourceManager.GetString("MyData_ClearLocalDataConfirmText", resourceCulture);
            }
        }
        
        public static string MyData_ClearLocalDataConfirmTitle {
            get {
                return ResourceManager.GetString("MyData_ClearLocalDataConfirmTitle", resourceCulture);
            }
        }
        
        public static string MyData_ClearLocalDataDescription {
            get {
                return ResourceManager.GetString("MyData_ClearLocalDataDescription", resourceCulture);
            }
        }
        
        public static string MyData_Export_ButtonTextDownloadFile {
            get {
                return ResourceManager.GetString("MyData_Export_ButtonTextDownloadFile", resourceCulture);
            }
        }
        
        public static string MyData_Export_ButtonTextOpenFile {
            get {
                return ResourceManager.GetString("MyData_Export_ButtonTextOpenFile", resourceCulture);
            }
        }
        
        public static string MyData_Export_ButtonTextShareFile {
            get {
                return ResourceManager.GetString("MyData_Export_ButtonTextShareFile", resourceCulture);
            }
        }
        
        public static string MyData_Export_ChooseFormatText {
            get {
                return ResourceManager.GetString("MyData_Export_ChooseFormatText", resourceCulture);
            }
        }
        
        public static string MyData_Export_ChooseFormatTitle {
            get {
                return ResourceManager.GetString("MyData_Export_ChooseFormatTitle", resourceCulture);
            }
        }
        
        public static string MyData_Export_Completed_Text {
            get {
                return ResourceManager.GetString("MyData_Export_Completed_Text", resourceCulture);
            }
        }
        
        public static string MyData_Export_ExportingText {
            get {
                return ResourceManager.GetString("MyData_Export_ExportingText", resourceCulture);
            }
        }
        
        public static string MyData_Export_FileNameFormat {
            get {
                return ResourceManager.GetString("MyData_Export_FileNameFormat", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_Format_Csv {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_Format_Csv", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_Format_Description {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_Format_Description", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_Format_Excel {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_Format_Excel", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_IncludeDisabledClients {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_IncludeDisabledClients", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_OkButtonText {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_OkButtonText", resourceCulture);
            }
        }
        
        public static string MyData_Export_PopupOptions_OtherOptions {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_OtherOptions", resourceCulture);
            }
        }

        public static string MyData_Export_PopupOptions_Title {
            get {
                return ResourceManager.GetString("MyData_Export_PopupOptions_Title", resourceCulture);
            }
        }
        
        public static string MyData_ExportButtonText {
            get {
                return ResourceManager.GetString("MyData_ExportButtonText", resourceCulture);
            }
        }
        
        public static string MyData_ExportDescription {
            get {
                return ResourceManager.GetString("MyData_ExportDescription", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataButtonText {
            get {
                return ResourceManager.GetString("MyData_ResetDataButtonText", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataCompleted {
            get {
                return ResourceManager.GetString("MyData_ResetDataCompleted", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataCompletedMessage {
            get {
                return ResourceManager.GetString("MyData_ResetDataCompletedMessage", resourceCulture);
            }
        }

        public static string MyData_ResetDataConfirmationPhraseFormat {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmationPhraseFormat", resourceCulture);
            }
        }

        public static string MyData_ResetDataConfirmationPhrasePlaceholder {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmationPhrasePlaceholder", resourceCulture);
            }
        }

        public static string MyData_ResetDataConfirmButtonText {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmButtonText", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataConfirmText {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmText", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataConfirmTitle {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmTitle", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataConfirmWord {
            get {
                return ResourceManager.GetString("MyData_ResetDataConfirmWord", resourceCulture);
            }
        }
        
        public static string MyData_ResetDataDescription {
            get {
                return ResourceManager.GetString("MyData_ResetDataDescription", resourceCulture);
            }
        }
        
        public static string MyData_Title {
            get {
                return ResourceManager.GetString("MyData_Title", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Address {
            get {
                return ResourceManager.GetString("MyOrganisation_Address", resourceCulture);
            }
        }
        
        public static string MyOrganisation_City {
            get {
                return ResourceManager.GetString("MyOrganisation_City", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Country {
            get {
                return ResourceManager.GetString("MyOrganisation_Country", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Culture {
            get {
                return ResourceManager.GetString("MyOrganisation_Culture", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Culture_Detail {
            get {
                return ResourceManager.GetString("MyOrganisation_Culture_Detail", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Currency {
            get {
                return ResourceManager.GetString("MyOrganisation_Currency", resourceCulture);
            }
        }
        
        public static string MyOrganisation_DUNS {
            get {
                return ResourceManager.GetString("MyOrganisation_DUNS", resourceCulture);
            }
        }
        
        public static string MyOrganisation_EmailContact {
            get {
                return ResourceManager.GetString("MyOrganisation_EmailContact", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Logo {
            get {
                return ResourceManager.GetString("MyOrganisation_Logo", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Name {
            get {
                return ResourceManager.GetString("MyOrganisation_Name", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Phone {
            get {
                return ResourceManager.GetString("MyOrganisation_Phone", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderAddress1 {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderAddress1", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderAddress2 {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderAddress2", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderAddress3 {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderAddress3", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderCity {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderCity", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderDUNS {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderDUNS", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderEmailContact {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderEmailContact", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderOrganisationName {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderOrganisationName", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderPhone {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderPhone", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderWebsiteUrl {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderWebsiteUrl", resourceCulture);
            }
        }
        
        public static string MyOrganisation_PlaceholderZipCode {
            get {
                return ResourceManager.GetString("MyOrganisation_PlaceholderZipCode", resourceCulture);
            }
        }
        
        public static string MyOrganisation_TimeZone {
            get {
                return ResourceManager.GetString("MyOrganisation_TimeZone", resourceCulture);
            }
        }
        
        public static string MyOrganisation_Title {
            get {
                return ResourceManager.GetString("MyOrganisation_Title", resourceCulture);
            }
        }
        
        public static string MyOrganisation_UnknownTimeZone {
            get {
                return ResourceManager.GetString("MyOrganisation_UnknownTimeZone", resourceCulture);
            }
        }
        
        public static string MyOrganisation_WebSiteUrl {
            get {
                return ResourceManager.GetString("MyOrganisation_WebSiteUrl", resourceCulture);
            }
        }
        
        public static string MyOrganisation_ZipCode {
            get {
                return ResourceManager.GetString("MyOrganisation_ZipCode", resourceCulture);
            }
        }
        
        public static string NavigateHeader_GoTo {
            get {
                return ResourceManager.GetString("NavigateHeader_GoTo", resourceCulture);
            }
        }
        
        public static string NavigateHeader_GoToFormat {
            get {
                return ResourceManager.GetString("NavigateHeader_GoToFormat", resourceCulture);
            }
        }
        
        public static string Note_ClientAlreadyNotifiedByEmail {
            get {
                return ResourceManager.GetString("Note_ClientAlreadyNotifiedByEmail", resourceCulture);
            }
        }
        
        public static string Note_ClientAlreadyNotifiedByEmail_Description {
            get {
                return ResourceManager.GetString("Note_ClientAlreadyNotifiedByEmail_Description", resourceCulture);
            }
        }
        
        public static string Note_IsReminded {
            get {
                return ResourceManager.GetString("Note_IsReminded", resourceCulture);
            }
        }
        
        public static string Note_IsReminded_Description {
            get {
                return ResourceManager.GetString("Note_IsReminded_Description", resourceCulture);
            }
        }
        
        public static string Note_NotifyClientByEmail {
            get {
                return ResourceManager.GetString("Note_NotifyClientByEmail", resourceCulture);
            }
        }
        
        public static string Note_NotifyClientByEmail_Description {
            get {
                return ResourceManager.GetString("Note_NotifyClientByEmail_Description", resourceCulture);
            }
        }
        
        public static string Note_ReadByClient {
            get {
                return ResourceManager.GetString("Note_ReadByClient", resourceCulture);
            }
        }
        
        public static string Note_ReadByClient_Description {
            get {
                return ResourceManager.GetString("Note_ReadByClient_Description", resourceCulture);
            }
        }
        
        public static string Note_Text {
            get {
                return ResourceManager.GetString("Note_Text", resourceCulture);
            }
        }
        
        public static string Note_Text_Placeholder {
            get {
                return ResourceManager.GetString("Note_Text_Placeholder", resourceCulture);
            }
        }
        
        public static string Note_Text_Private {
            get {
                return ResourceManager.GetString("Note_Text_Private", resourceCulture);
            }
        }
        
        public static string Note_TitleInsert {
            get {
                return ResourceManager.GetString("Note_TitleInsert", resourceCulture);
            }
        }
        
        public static string Note_TitleUpdate {
            get {
                return ResourceManager.GetString("Note_TitleUpdate", resourceCulture);
            }
        }
        
        public static string Note_VisibleByClient {
            get {
                return ResourceManager.GetString("Note_VisibleByClient", resourceCulture);
            }
        }
        
        public static string Note_VisibleByClient_Description {
            get {
                return ResourceManager.GetString("Note_VisibleByClient_Description", resourceCulture);
            }
        }
        
        public static string NoteItem_EmailedToClient {
            get {
                return ResourceManager.GetString("NoteItem_EmailedToClient", resourceCulture);
            }
        }
        
        public static string NoteItem_ReadByClient {
            get {
                return ResourceManager.GetString("NoteItem_ReadByClient", resourceCulture);
            }
        }
        
        public static string NoteList_EmptyState {
            get {
                return ResourceManager.GetString("NoteList_EmptyState", resourceCulture);
            }
        }
        
        public static string NoteList_SubTitle {
            get {
                return ResourceManager.GetString("NoteList_SubTitle", resourceCulture);
            }
        }
        
        public static string NoteList_Title {
            get {
                return ResourceManager.GetString("NoteList_Title", resourceCulture);
            }
        }
        
        public static string Notes_ChooseDeleteSingleMultipleMessage_DeleteMultiple {
            get {
                return ResourceManager.GetString("Notes_ChooseDeleteSingleMultipleMessage_DeleteMultiple", resourceCulture);
            }
        }
        
        public static string Notes_ChooseDeleteSingleMultipleMessage_DeleteSingle {
            get {
                return ResourceManager.GetString("Notes_ChooseDeleteSingleMultipleMessage_DeleteSingle", resourceCulture);
            }
        }
        
        public static string Notes_ChooseDeleteSingleMultipleMessageFormat {
            get {
                return ResourceManager.GetString("Notes_ChooseDeleteSingleMultipleMessageFormat", resourceCulture);
            }
        }
        
        public static string Notes_ChooseDeleteSingleMultipleTitle {
            get {
                return ResourceManager.GetString("Notes_ChooseDeleteSingleMultipleTitle", resourceCulture);
            }
        }
        
        public static string Notes_ChooseUpdateSingleMultipleMessage_UpdateMultiple {
            get {
                return ResourceManager.GetString("Notes_ChooseUpdateSingleMultipleMessage_UpdateMultiple", resourceCulture);
            }
        }
        
        public static string Notes_ChooseUpdateSingleMultipleMessage_UpdateSingle {
            get {
                return ResourceManager.GetString("Notes_ChooseUpdateSingleMultipleMessage_UpdateSingle", resourceCulture);
            }
        }
        
        public static string Notes_ChooseUpdateSingleMultipleMessageFormat {
            get {
                return ResourceManager.GetString("Notes_ChooseUpdateSingleMultipleMessageFormat", resourceCulture);
            }
        }
        
        public static string Notes_ChooseUpdateSingleMultipleTitle {
            get {
                return ResourceManager.GetString("Notes_ChooseUpdateSingleMultipleTitle", resourceCulture);
            }
        }
        
        public static string Notes_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Notes_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Notes_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Notes_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Offer_ActivitiesInOffer {
            get {
                return ResourceManager.GetString("Offer_ActivitiesInOffer", resourceCulture);
            }
        }
        
        public static string Offer_ActivityMaxValidity {
            get {
                return ResourceManager.GetString("Offer_ActivityMaxValidity", resourceCulture);
            }
        }
        
        public static string Offer_ActivityNoneErrorMessage {
            get {
                return ResourceManager.GetString("Offer_ActivityNoneErrorMessage", resourceCulture);
            }
        }
        
        public static string Offer_ActivityNoneRemainingDescription {
            get {
                return ResourceManager.GetString("Offer_ActivityNoneRemainingDescription", resourceCulture);
            }
        }
        
        public static string Offer_ActivityNoneRemainingTitle {
            get {
                return ResourceManager.GetString("Offer_ActivityNoneRemainingTitle", resourceCulture);
            }
        }
        
        public static string Offer_ActivityUnitCount {
            get {
                return ResourceManager.GetString("Offer_ActivityUnitCount", resourceCulture);
            }
        }
        
        public static string Offer_ActivityUnitCount_Placeholder {
            get {
                return ResourceManager.GetString("Offer_ActivityUnitCount_Placeholder", resourceCulture);
            }
        }
        
        public static string Offer_ActivityUnlimitedAccess {
            get {
                return ResourceManager.GetString("Offer_ActivityUnlimitedAccess", resourceCulture);
            }
        }
        
        public static string Offer_ActivityValidityDurationFormat {
            get {
                return ResourceManager.GetString("Offer_ActivityValidityDurationFormat", resourceCulture);
            }
        }
    }
}
