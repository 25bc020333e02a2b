namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string PopupEditDogLevel_ObtainedDate {
            get {
                return ResourceManager.GetString("PopupEditDogLevel_ObtainedDate", resourceCulture);
            }
        }
        
        public static string PopupEditDogLevel_TitleInsert {
            get {
                return ResourceManager.GetString("PopupEditDogLevel_TitleInsert", resourceCulture);
            }
        }
        
        public static string PopupEditDogLevel_TitleUpdate {
            get {
                return ResourceManager.GetString("PopupEditDogLevel_TitleUpdate", resourceCulture);
            }
        }
        
        public static string PopupGoToWebSite_ContactMessage {
            get {
                return ResourceManager.GetString("PopupGoToWebSite_ContactMessage", resourceCulture);
            }
        }
        
        public static string PopupGoToWebSite_ContactTitle {
            get {
                return ResourceManager.GetString("PopupGoToWebSite_ContactTitle", resourceCulture);
            }
        }
        
        public static string PopupGoToWebSite_PlanningMessage {
            get {
                return ResourceManager.GetString("PopupGoToWebSite_PlanningMessage", resourceCulture);
            }
        }
        
        public static string PopupGoToWebSite_PlanningTitle {
            get {
                return ResourceManager.GetString("PopupGoToWebSite_PlanningTitle", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_ImageDescriptionFormat {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_ImageDescriptionFormat", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_Reservations_ClientConnection {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_Reservations_ClientConnection", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_Reservations_Description {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_Reservations_Description", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_Reservations_ReservationPage {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_Reservations_ReservationPage", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_SubTitleFormat {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_SubTitleFormat", resourceCulture);
            }
        }
        
        public static string PopupIntegrationConfiguration_Title {
            get {
                return ResourceManager.GetString("PopupIntegrationConfiguration_Title", resourceCulture);
            }
        }
        
        public static string PopupReservationHistory_DogNameFormat {
            get {
                return ResourceManager.GetString("PopupReservationHistory_DogNameFormat", resourceCulture);
            }
        }
        
        public static string PopupReservationHistory_FromNewestToOldest {
            get {
                return ResourceManager.GetString("PopupReservationHistory_FromNewestToOldest", resourceCulture);
            }
        }
        
        public static string PopupReservationHistory_Title {
            get {
                return ResourceManager.GetString("PopupReservationHistory_Title", resourceCulture);
            }
        }
        
        public static string PopupReservations_EmptyState {
            get {
                return ResourceManager.GetString("PopupReservations_EmptyState", resourceCulture);
            }
        }
        
        public static string Preference_ImportField_Format {
            get {
                return ResourceManager.GetString("Preference_ImportField_Format", resourceCulture);
            }
        }
        
        public static string Premium_LockedFeature_ClientCountFormat {
            get {
                return ResourceManager.GetString("Premium_LockedFeature_ClientCountFormat", resourceCulture);
            }
        }
        
        public static string Premium_LockedFeature_DogCountFormat {
            get {
                return ResourceManager.GetString("Premium_LockedFeature_DogCountFormat", resourceCulture);
            }
        }
        
        public static string Premium_LockedFeature_Subscribe {
            get {
                return ResourceManager.GetString("Premium_LockedFeature_Subscribe", resourceCulture);
            }
        }
        
        public static string Premium_LockedFeatureTitle {
            get {
                return ResourceManager.GetString("Premium_LockedFeatureTitle", resourceCulture);
            }
        }
        
        public static string Pricing_ButtonTextLogIn {
            get {
                return ResourceManager.GetString("Pricing_ButtonTextLogIn", resourceCulture);
            }
        }
        
        public static string Pricing_ButtonTextPromotionCode {
            get {
                return ResourceManager.GetString("Pricing_ButtonTextPromotionCode", resourceCulture);
            }
        }
        
        public static string Pricing_ButtonTextUpgrade {
            get {
                return ResourceManager.GetString("Pricing_ButtonTextUpgrade", resourceCulture);
            }
        }
        
        public static string Pricing_CancelationCondition_Free {
            get {
                return ResourceManager.GetString("Pricing_CancelationCondition_Free", resourceCulture);
            }
        }
        
        public static string Pricing_CancelationCondition_Pro {
            get {
                return ResourceManager.GetString("Pricing_CancelationCondition_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_DescriptionFormat {
            get {
                return ResourceManager.GetString("Pricing_DescriptionFormat", resourceCulture);
            }
        }
        
        public static string Pricing_Feature1_Free_Format {
            get {
                return ResourceManager.GetString("Pricing_Feature1_Free_Format", resourceCulture);
            }
        }
        
        public static string Pricing_Feature1_Pro {
            get {
                return ResourceManager.GetString("Pricing_Feature1_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_Feature2_Free_Format {
            get {
                return ResourceManager.GetString("Pricing_Feature2_Free_Format", resourceCulture);
            }
        }
        
        public static string Pricing_Feature2_Pro {
            get {
                return ResourceManager.GetString("Pricing_Feature2_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_Feature3_All {
            get {
                return ResourceManager.GetString("Pricing_Feature3_All", resourceCulture);
            }
        }
        
        public static string Pricing_Feature4_All {
            get {
                return ResourceManager.GetString("Pricing_Feature4_All", resourceCulture);
            }
        }
        
        public static string Pricing_Feature5_All {
            get {
                return ResourceManager.GetString("Pricing_Feature5_All", resourceCulture);
            }
        }
        
        public static string Pricing_Feature6_All {
            get {
                return ResourceManager.GetString("Pricing_Feature6_All", resourceCulture);
            }
        }
        
        public static string Pricing_Feature7_All {
            get {
                return ResourceManager.GetString("Pricing_Feature7_All", resourceCulture);
            }
        }
        
        public static string Pricing_FeatureX_Pro {
            get {
                return ResourceManager.GetString("Pricing_FeatureX_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_InputPromotionCode_ErrorMessage {
            get {
                return ResourceManager.GetString("Pricing_InputPromotionCode_ErrorMessage", resourceCulture);
            }
        }
        
        public static string Pricing_InputPromotionCode_Placeholder {
            get {
                return ResourceManager.GetString("Pricing_InputPromotionCode_Placeholder", resourceCulture);
            }
        }
        
        public static string Pricing_InputPromotionCode_Title {
            get {
                return ResourceManager.GetString("Pricing_InputPromotionCode_Title", resourceCulture);
            }
        }
        
        public static string Pricing_Message {
            get {
                return ResourceManager.GetString("Pricing_Message", resourceCulture);
            }
        }
        
        public static string Pricing_OfferDescription_Free {
            get {
                return ResourceManager.GetString("Pricing_OfferDescription_Free", resourceCulture);
            }
        }
        
        public static string Pricing_OfferDescription_Pro {
            get {
                return ResourceManager.GetString("Pricing_OfferDescription_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_PeriodText {
            get {
                return ResourceManager.GetString("Pricing_PeriodText", resourceCulture);
            }
        }
        
        public static string Pricing_PeriodTextDuration_Format {
            get {
                return ResourceManager.GetString("Pricing_PeriodTextDuration_Format", resourceCulture);
            }
        }
        
        public static string Pricing_Price_Free {
            get {
                return ResourceManager.GetString("Pricing_Price_Free", resourceCulture);
            }
        }
        
        public static string Pricing_Price_Free_Description {
            get {
                return ResourceManager.GetString("Pricing_Price_Free_Description", resourceCulture);
            }
        }
        
        public static string Pricing_Price_Pro_AfterDiscount_Format {
            get {
                return ResourceManager.GetString("Pricing_Price_Pro_AfterDiscount_Format", resourceCulture);
            }
        }
        
        public static string Pricing_Price_Pro_Description {
            get {
                return ResourceManager.GetString("Pricing_Price_Pro_Description", resourceCulture);
            }
        }
        
        public static string Pricing_Price_Pro_Format {
            get {
                return ResourceManager.GetString("Pricing_Price_Pro_Format", resourceCulture);
            }
        }
        
        public static string Pricing_PriceStriked_Pro_Format {
            get {
                return ResourceManager.GetString("Pricing_PriceStriked_Pro_Format", resourceCulture);
            }
        }
        
        public static string Pricing_RibbonText {
            get {
                return ResourceManager.GetString("Pricing_RibbonText", resourceCulture);
            }
        }
        
        public static string Pricing_SubTitle_Free {
            get {
                return ResourceManager.GetString("Pricing_SubTitle_Free", resourceCulture);
            }
        }
        
        public static string Pricing_SubTitle_Pro {
            get {
                return ResourceManager.GetString("Pricing_SubTitle_Pro", resourceCulture);
            }
        }
        
        public static string Pricing_Title {
            get {
                return ResourceManager.GetString("Pricing_Title", resourceCulture);
            }
        }
        
        public static string Pricing_Title_Free {
            get {
                return ResourceManager.GetString("Pricing_Title_Free", resourceCulture);
            }
        }
        
        public static string Pricing_YouPlanText {
            get {
                return ResourceManager.GetString("Pricing_YouPlanText", resourceCulture);
            }
        }
        
        public static string Privacy_Description {
            get {
                return ResourceManager.GetString("Privacy_Description", resourceCulture);
            }
        }
        
        public static string PrivacyDate {
            get {
                return ResourceManager.GetString("PrivacyDate", resourceCulture);
            }
        }
        
        public static string Recaptcha_Policy1 {
            get {
                return ResourceManager.GetString("Recaptcha_Policy1", resourceCulture);
            }
        }
        
        public static string Recaptcha_Policy2 {
            get {
                return ResourceManager.GetString("Recaptcha_Policy2", resourceCulture);
            }
        }
        
        public static string Recaptcha_Policy3 {
            get {
                return ResourceManager.GetString("Recaptcha_Policy3", resourceCulture);
            }
        }
        
        public static string Recaptcha_Policy4 {
            get {
                return ResourceManager.GetString("Recaptcha_Policy4", resourceCulture);
            }
        }
        
        public static string Recaptcha_Policy5 {
            get {
                return ResourceManager.GetString("Recaptcha_Policy5", resourceCulture);
            }
        }
        
        public static string Register_AlreadyAccountWithEmail {
            get {
                return ResourceManager.GetString("Register_AlreadyAccountWithEmail", resourceCulture);
            }
        }
        
        public static string Register_AlreadyHaveAccount {
            get {
                return ResourceManager.GetString("Register_AlreadyHaveAccount", resourceCulture);
            }
        }
        
        public static string Register_Description {
            get {
                return ResourceManager.GetString("Register_Description", resourceCulture);
            }
        }
        
        public static string Register_ErrorTitle {
            get {
                return ResourceManager.GetString("Register_ErrorTitle", resourceCulture);
            }
        }
        
        public static string Register_Login {
            get {
                return ResourceManager.GetString("Register_Login", resourceCulture);
            }
        }
        
        public static string Register_NullResult {
            get {
                return ResourceManager.GetString("Register_NullResult", resourceCulture);
            }
        }
        
        public static string Register_PlaceholderConfirmPassword {
            get {
                return ResourceManager.GetString("Register_PlaceholderConfirmPassword", resourceCulture);
            }
        }
        
        public static string Register_PlaceholderEmail {
            get {
                return ResourceManager.GetString("Register_PlaceholderEmail", resourceCulture);
            }
        }
        
        public static string Register_PlaceholderPassword {
            get {
                return ResourceManager.GetString("Register_PlaceholderPassword", resourceCulture);
            }
        }
        
        public static string Register_Register {
            get {
                return ResourceManager.GetString("Register_Register", resourceCulture);
            }
        }
        
        public static string Register_Title {
            get {
                return ResourceManager.GetString("Register_Title", resourceCulture);
            }
        }
        
        public static string Register_UnknownError {
            get {
                return ResourceManager.GetString("Register_UnknownError", resourceCulture);
            }
        }
        
        public static string Register_Validation_Failed {
            get {
                return ResourceManager.GetString("Register_Validation_Failed", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailNotReceived {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailNotReceived", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSent1 {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSent1", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSent2a {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSent2a", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSent2b {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSent2b", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSent2c {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSent2c", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSentFailed {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSentFailed", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_EmailValidationSentSuccesfully {
            get {
                return ResourceManager.GetString("RegisterCompleted_EmailValidationSentSuccesfully", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_GoToLogin {
            get {
                return ResourceManager.GetString("RegisterCompleted_GoToLogin", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_SendAgain {
            get {
                return ResourceManager.GetString("RegisterCompleted_SendAgain", resourceCulture);
            }
        }
        
        public static string RegisterCompleted_Title {
            get {
                return ResourceManager.GetString("RegisterCompleted_Title", resourceCulture);
            }
        }
        
        public static string Repeat_FromDateFormat {
            get {
                return ResourceManager.GetString("Repeat_FromDateFormat", resourceCulture);
            }
        }
        
        public static string Repeat_TheFirstFormat {
            get {
                return ResourceManager.GetString("Repeat_TheFirstFormat", resourceCulture);
            }
        }
        
        public static string Repeat_TheLastFormat {
            get {
                return ResourceManager.GetString("Repeat_TheLastFormat", resourceCulture);
            }
        }
        
        public static string Repeat_TheXFormat {
            get {
                return ResourceManager.GetString("Repeat_TheXFormat", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_DayOfMonth {
            get {
                return ResourceManager.GetString("RepeatAppointment_DayOfMonth", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_DayOfMonthPlaceholder {
            get {
                return ResourceManager.GetString("RepeatAppointment_DayOfMonthPlaceholder", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_PeriodicityMonthPlaceholder {
            get {
                return ResourceManager.GetString("RepeatAppointment_PeriodicityMonthPlaceholder", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_PeriodicityPlaceholder {
            get {
                return ResourceManager.GetString("RepeatAppointment_PeriodicityPlaceholder", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_RepeatButtonText {
            get {
                return ResourceManager.GetString("RepeatAppointment_RepeatButtonText", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_RepeatLabel {
            get {
                return ResourceManager.GetString("RepeatAppointment_RepeatLabel", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_StartDate {
            get {
                return ResourceManager.GetString("RepeatAppointment_StartDate", resourceCulture);
            }
        }
        
        public static string RepeatAppointment_SubPeriodicityMonth {
            get {
                return ResourceManager.GetString("RepeatAppointment_SubPeriodicityMonth", resourceCulture);
            }
        }
        
        public static string ReservationChannel_ClientWebPortal {
            get {
                return ResourceManager.GetString("ReservationChannel_ClientWebPortal", resourceCulture);
            }
        }
        
        public static string ReservationChannel_DogTrainerApp {
            get {
                return ResourceManager.GetString("ReservationChannel_DogTrainerApp", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_ActivateOnlineReservations_SubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_ActivateOnlineReservations_SubText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_ActivateOnlineReservations_Text {
            get {
                return ResourceManager.GetString("ReservationConfiguration_ActivateOnlineReservations_Text", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_Description {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_Description", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_CategoryTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_CategoryTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example" +
                        "", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example1 {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example" +
                        "1", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example2 {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevels_Example" +
                        "2", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevelsDetail {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_MyCustomization_ShowLevelsDetail", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_CustomizeReservationPage_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_CustomizeReservationPage_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_CategoryTitle_Delay {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_CategoryTitle_Delay", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_CategoryTitle_QuotaInactiveClients {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_CategoryTitle_QuotaInactiveClients", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_CategoryTitle_QuotaProspects {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_CategoryTitle_QuotaProspects", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_BlockingText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_BlockingText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_BlockingTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_BlockingTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_ClosingText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_ClosingText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_ClosingTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_ClosingTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_OpeningText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_OpeningText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_Deadlines_OpeningTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_Deadlines_OpeningTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountSubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountSub" +
                        "Text", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountTex" +
                        "t", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MaxReservationCountTitl" +
                        "e", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MessageReservationCountExceededDefaultMessage {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MessageReservationCount" +
                        "ExceededDefaultMessage", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MessageReservationCountExceededTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaInactiveClients_MessageReservationCoun" +
                        "tExceededTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountSubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountSubText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaProspects_MaxReservationCountTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaProspects_MessageReservationCountExceededDefaultMessage {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaProspects_MessageReservationCountExceed" +
                        "edDefaultMessage", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_QuotaProspects_MessageReservationCountExceededTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_QuotaProspects_MessageReservationCountExceed" +
                        "edTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultCondition_SubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultCondition_SubText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultReservationDelay_Description {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultReservationDelay_Description", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultReservationDelay_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultReservationDelay_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultReservationQuota_Description {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultReservationQuota_Description", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_DefaultReservationQuota_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_DefaultReservationQuota_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Integration_Advanced_CategoryTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Integration_Advanced_CategoryTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Integration_DescriptionFormat {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Integration_DescriptionFormat", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Integration_Standard_CategoryTitle {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Integration_Standard_CategoryTitle", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Integration_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Integration_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_MyReservationPage_Description {
            get {
                return ResourceManager.GetString("ReservationConfiguration_MyReservationPage_Description", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_MyReservationPage_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_MyReservationPage_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_OnlineAccess_ButtonIntegrateText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_OnlineAccess_ButtonIntegrateText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_OnlineAccess_EmbedSubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_OnlineAccess_EmbedSubText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_OnlineAccess_GoToConnectionButtonText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_OnlineAccess_GoToConnectionButtonText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_OnlineAccess_GoToDirectButtonText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_OnlineAccess_GoToDirectButtonText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_OnlineAccess_SubText {
            get {
                return ResourceManager.GetString("ReservationConfiguration_OnlineAccess_SubText", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Separator_DefaultConditions {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Separator_DefaultConditions", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Separator_Embed {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Separator_Embed", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Separator_HowToMakeReservation {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Separator_HowToMakeReservation", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Separator_HowToMakeReservationProspect {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Separator_HowToMakeReservationProspect", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_Title {
            get {
                return ResourceManager.GetString("ReservationConfiguration_Title", resourceCulture);
            }
        }
        
        public static string ReservationConfiguration_ViewCourses {
            get {
                return ResourceManager.GetString("ReservationConfiguration_ViewCourses", resourceCulture);
            }
        }
        
        public static string Reservations_AlreadyCanceledReason {
            get {
                return ResourceManager.GetString("Reservations_AlreadyCanceledReason", resourceCulture);
            }
        }
        
        public static string Reservations_AlreadyConfirmedOrInexistant {
            get {
                return ResourceManager.GetString("Reservations_AlreadyConfirmedOrInexistant", resourceCulture);
            }
        }
        
        public static string Reservations_AlreadyReserved {
            get {
                return ResourceManager.GetString("Reservations_AlreadyReserved", resourceCulture);
            }
        }
        
        public static string Reservations_AppointmentCanceled {
            get {
                return ResourceManager.GetString("Reservations_AppointmentCanceled", resourceCulture);
            }
        }
        
        public static string Reservations_CancellationDeadlineExceeded {
            get {
                return ResourceManager.GetString("Reservations_CancellationDeadlineExceeded", resourceCulture);
            }
        }
        
        public static string Reservations_CancellationIndividualAppointmentNotCancellable {
            get {
                return ResourceManager.GetString("Reservations_CancellationIndividualAppointmentNotCancellable", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservation_AlreadyReserved {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservation_AlreadyReserved", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservation_AlreadyReserved_WithDog {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservation_AlreadyReserved_WithDog", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservation_ClosedSinceFormat {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservation_ClosedSinceFormat", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservation_ReservationClosed {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservation_ReservationClosed", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservation_WillOpenAtFormat {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservation_WillOpenAtFormat", resourceCulture);
            }
        }
        
        public static string Reservations_CannotMakeReservationWithMembership {
            get {
                return ResourceManager.GetString("Reservations_CannotMakeReservationWithMembership", resourceCulture);
            }
        }
        
        public static string Reservations_ClientCompleted_ButtonBackText {
            get {
                return ResourceManager.GetString("Reservations_ClientCompleted_ButtonBackText", resourceCulture);
            }
        }
        
        public static string Reservations_ClientCompleted_Message {
            get {
                return ResourceManager.GetString("Reservations_ClientCompleted_Message", resourceCulture);
            }
        }
        
        public static string Reservations_ClientCompleted_Title {
            get {
                return ResourceManager.GetString("Reservations_ClientCompleted_Title", resourceCulture);
            }
        }
        
        public static string Reservations_EmptyStateTitle {
            get {
                return ResourceManager.GetString("Reservations_EmptyStateTitle", resourceCulture);
            }
        }
        
        public static string Reservations_ErrorEmailAlreadyExistsFormat {
            get {
                return ResourceManager.GetString("Reservations_ErrorEmailAlreadyExistsFormat", resourceCulture);
            }
        }
        
        public static string Reservations_ErrorEmailNotFilledIn {
            get {
                return ResourceManager.GetString("Reservations_ErrorEmailNotFilledIn", resourceCulture);
            }
        }
    }
}
