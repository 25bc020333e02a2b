namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {

        public static string Offer_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Offer_ConfirmDeleteMessage", resourceCulture);
            }
        }

        public static string Offer_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Offer_ConfirmDeleteTitle", resourceCulture);
            }
        }

        public static string Offer_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("Offer_ConfirmDisableMessage", resourceCulture);
            }
        }

        public static string Offer_ConfirmDisableTitle {
            get {
                return ResourceManager.GetString("Offer_ConfirmDisableTitle", resourceCulture);
            }
        }

        public static string Offer_ConfirmEnableMessage {
            get {
                return ResourceManager.GetString("Offer_ConfirmEnableMessage", resourceCulture);
            }
        }

        public static string Offer_ConfirmEnableTitle {
            get {
                return ResourceManager.GetString("Offer_ConfirmEnableTitle", resourceCulture);
            }
        }

        public static string Offer_CreateButtonText {
            get {
                return ResourceManager.GetString("Offer_CreateButtonText", resourceCulture);
            }
        }

        public static string Offer_DisabledMessage {
            get {
                return ResourceManager.GetString("Offer_DisabledMessage", resourceCulture);
            }
        }

        public static string Offer_DurationRequiredErrorMessage {
            get {
                return ResourceManager.GetString("Offer_DurationRequiredErrorMessage", resourceCulture);
            }
        }

        public static string Offer_Name {
            get {
                return ResourceManager.GetString("Offer_Name", resourceCulture);
            }
        }

        public static string Offer_Name_Placeholder {
            get {
                return ResourceManager.GetString("Offer_Name_Placeholder", resourceCulture);
            }
        }

        public static string Offer_NoActivityATM {
            get {
                return ResourceManager.GetString("Offer_NoActivityATM", resourceCulture);
            }
        }

        public static string Offer_PopupActivity_AddButtonText {
            get {
                return ResourceManager.GetString("Offer_PopupActivity_AddButtonText", resourceCulture);
            }
        }

        public static string Offer_SelectActivitySubTitle {
            get {
                return ResourceManager.GetString("Offer_SelectActivitySubTitle", resourceCulture);
            }
        }

        public static string Offer_SelectActivityTitle {
            get {
                return ResourceManager.GetString("Offer_SelectActivityTitle", resourceCulture);
            }
        }

        public static string Offer_Title_Create {
            get {
                return ResourceManager.GetString("Offer_Title_Create", resourceCulture);
            }
        }

        public static string Offer_Title_Update {
            get {
                return ResourceManager.GetString("Offer_Title_Update", resourceCulture);
            }
        }

        public static string Offer_UnitLimit_Text {
            get {
                return ResourceManager.GetString("Offer_UnitLimit_Text", resourceCulture);
            }
        }

        public static string Offer_ValidityLimit_Text {
            get {
                return ResourceManager.GetString("Offer_ValidityLimit_Text", resourceCulture);
            }
        }

        public static string OfferActivity_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("OfferActivity_ConfirmDeleteMessage", resourceCulture);
            }
        }

        public static string OfferActivity_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("OfferActivity_ConfirmDeleteTitle", resourceCulture);
            }
        }

        public static string OfferList_ActivityDescription_NoActivity {
            get {
                return ResourceManager.GetString("OfferList_ActivityDescription_NoActivity", resourceCulture);
            }
        }

        public static string OfferList_NoOfferATM {
            get {
                return ResourceManager.GetString("OfferList_NoOfferATM", resourceCulture);
            }
        }

        public static string OfferList_NoOfferATM_Description {
            get {
                return ResourceManager.GetString("OfferList_NoOfferATM_Description", resourceCulture);
            }
        }

        public static string OfferList_Title {
            get {
                return ResourceManager.GetString("OfferList_Title", resourceCulture);
            }
        }

        public static string OnBoarding_1_Message {
            get {
                return ResourceManager.GetString("OnBoarding_1_Message", resourceCulture);
            }
        }

        public static string OnBoarding_1_SubTitleFormat {
            get {
                return ResourceManager.GetString("OnBoarding_1_SubTitleFormat", resourceCulture);
            }
        }

        public static string OnBoarding_1_Title {
            get {
                return ResourceManager.GetString("OnBoarding_1_Title", resourceCulture);
            }
        }

        public static string OnBoarding_2_Message {
            get {
                return ResourceManager.GetString("OnBoarding_2_Message", resourceCulture);
            }
        }

        public static string OnBoarding_2_SubTitle {
            get {
                return ResourceManager.GetString("OnBoarding_2_SubTitle", resourceCulture);
            }
        }

        public static string OnBoarding_2_Title {
            get {
                return ResourceManager.GetString("OnBoarding_2_Title", resourceCulture);
            }
        }

        public static string OnBoarding_3_Message {
            get {
                return ResourceManager.GetString("OnBoarding_3_Message", resourceCulture);
            }
        }

        public static string OnBoarding_3_SubTitle {
            get {
                return ResourceManager.GetString("OnBoarding_3_SubTitle", resourceCulture);
            }
        }

        public static string OnBoarding_3_Title {
            get {
                return ResourceManager.GetString("OnBoarding_3_Title", resourceCulture);
            }
        }

        public static string OnBoarding_4_Message {
            get {
                return ResourceManager.GetString("OnBoarding_4_Message", resourceCulture);
            }
        }

        public static string OnBoarding_4_SubTitle {
            get {
                return ResourceManager.GetString("OnBoarding_4_SubTitle", resourceCulture);
            }
        }

        public static string OnBoarding_4_Title {
            get {
                return ResourceManager.GetString("OnBoarding_4_Title", resourceCulture);
            }
        }

        public static string OpenUrl_EmailFailed {
            get {
                return ResourceManager.GetString("OpenUrl_EmailFailed", resourceCulture);
            }
        }

        public static string OpenUrl_EmailUnavailable {
            get {
                return ResourceManager.GetString("OpenUrl_EmailUnavailable", resourceCulture);
            }
        }

        public static string OpenUrl_MapFailed {
            get {
                return ResourceManager.GetString("OpenUrl_MapFailed", resourceCulture);
            }
        }

        public static string OpenUrl_MapUnavailable {
            get {
                return ResourceManager.GetString("OpenUrl_MapUnavailable", resourceCulture);
            }
        }

        public static string OpenUrl_PhoneCallFailed {
            get {
                return ResourceManager.GetString("OpenUrl_PhoneCallFailed", resourceCulture);
            }
        }

        public static string OpenUrl_PhoneUnavailable {
            get {
                return ResourceManager.GetString("OpenUrl_PhoneUnavailable", resourceCulture);
            }
        }

        public static string OrganisationBarMenu_Login {
            get {
                return ResourceManager.GetString("OrganisationBarMenu_Login", resourceCulture);
            }
        }

        public static string OrganisationBarMenu_MyAccount {
            get {
                return ResourceManager.GetString("OrganisationBarMenu_MyAccount", resourceCulture);
            }
        }

        public static string OrganisationFieldConfigurations_AdditionnalInfo {
            get {
                return ResourceManager.GetString("OrganisationFieldConfigurations_AdditionnalInfo", resourceCulture);
            }
        }

        public static string OrganisationFieldConfigurations_FieldLocked {
            get {
                return ResourceManager.GetString("OrganisationFieldConfigurations_FieldLocked", resourceCulture);
            }
        }

        public static string OrganisationFieldConfigurations_SubTitle {
            get {
                return ResourceManager.GetString("OrganisationFieldConfigurations_SubTitle", resourceCulture);
            }
        }

        public static string OrganisationFieldConfigurations_Title {
            get {
                return ResourceManager.GetString("OrganisationFieldConfigurations_Title", resourceCulture);
            }
        }

        public static string OrganisationImage_AlreadyUsed_LevelFormat {
            get {
                return ResourceManager.GetString("OrganisationImage_AlreadyUsed_LevelFormat", resourceCulture);
            }
        }

        public static string OrganisationImage_AlreadyUsed_RecurringAppointmentFormat {
            get {
                return ResourceManager.GetString("OrganisationImage_AlreadyUsed_RecurringAppointmentFormat", resourceCulture);
            }
        }

        public static string OrganisationImage_AlreadyUsed_RegularAppointmentFormat {
            get {
                return ResourceManager.GetString("OrganisationImage_AlreadyUsed_RegularAppointmentFormat", resourceCulture);
            }
        }

        public static string OrganisationImage_CannotDelete_NotFound {
            get {
                return ResourceManager.GetString("OrganisationImage_CannotDelete_NotFound", resourceCulture);
            }
        }

        public static string OrganisationImage_CannotDeleteLastImageMessage {
            get {
                return ResourceManager.GetString("OrganisationImage_CannotDeleteLastImageMessage", resourceCulture);
            }
        }

        public static string OrganisationImage_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("OrganisationImage_ConfirmDeleteMessage", resourceCulture);
            }
        }

        public static string OrganisationImage_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("OrganisationImage_ConfirmDeleteTitle", resourceCulture);
            }
        }

        public static string OrganisationImage_CreateOrganisationImage {
            get {
                return ResourceManager.GetString("OrganisationImage_CreateOrganisationImage", resourceCulture);
            }
        }

        public static string OrganisationImage_DeleteFailed {
            get {
                return ResourceManager.GetString("OrganisationImage_DeleteFailed", resourceCulture);
            }
        }

        public static string OrganisationImage_InsertOrUpdateFailed {
            get {
                return ResourceManager.GetString("OrganisationImage_InsertOrUpdateFailed", resourceCulture);
            }
        }

        public static string OrganisationImage_NoImageSelected {
            get {
                return ResourceManager.GetString("OrganisationImage_NoImageSelected", resourceCulture);
            }
        }

        public static string OrganisationImage_RecommendedResolutionFormat {
            get {
                return ResourceManager.GetString("OrganisationImage_RecommendedResolutionFormat", resourceCulture);
            }
        }

        public static string OrganisationNationalNumberName_FRA {
            get {
                return ResourceManager.GetString("OrganisationNationalNumberName_FRA", resourceCulture);
            }
        }

        public static string OrganisationNationalNumberName_Unknown {
            get {
                return ResourceManager.GetString("OrganisationNationalNumberName_Unknown", resourceCulture);
            }
        }

        public static string OrganisationNationalNumberPlaceholder_FRA {
            get {
                return ResourceManager.GetString("OrganisationNationalNumberPlaceholder_FRA", resourceCulture);
            }
        }

        public static string OrganisationNationalNumberPlaceholder_Unknown {
            get {
                return ResourceManager.GetString("OrganisationNationalNumberPlaceholder_Unknown", resourceCulture);
            }
        }

        public static string Origin_Association {
            get {
                return ResourceManager.GetString("Origin_Association", resourceCulture);
            }
        }

        public static string Origin_Breeder {
            get {
                return ResourceManager.GetString("Origin_Breeder", resourceCulture);
            }
        }

        public static string Origin_Individual {
            get {
                return ResourceManager.GetString("Origin_Individual", resourceCulture);
            }
        }

        public static string Origin_Other {
            get {
                return ResourceManager.GetString("Origin_Other", resourceCulture);
            }
        }

        public static string PageLabel_FullPlanning {
            get {
                return ResourceManager.GetString("PageLabel_FullPlanning", resourceCulture);
            }
        }

        public static string PageLabel_FullPlanningDescription_Format {
            get {
                return ResourceManager.GetString("PageLabel_FullPlanningDescription_Format", resourceCulture);
            }
        }

        public static string PageLabel_Reservations_Client {
            get {
                return ResourceManager.GetString("PageLabel_Reservations_Client", resourceCulture);
            }
        }

        public static string PageLabel_Reservations_Client_Description {
            get {
                return ResourceManager.GetString("PageLabel_Reservations_Client_Description", resourceCulture);
            }
        }

        public static string PageLabel_Reservations_NewProspect {
            get {
                return ResourceManager.GetString("PageLabel_Reservations_NewProspect", resourceCulture);
            }
        }

        public static string PageLabel_Reservations_NewProspect_Description {
            get {
                return ResourceManager.GetString("PageLabel_Reservations_NewProspect_Description", resourceCulture);
            }
        }

        public static string PageNotFound_Body {
            get {
                return ResourceManager.GetString("PageNotFound_Body", resourceCulture);
            }
        }

        public static string PageNotFound_Description {
            get {
                return ResourceManager.GetString("PageNotFound_Description", resourceCulture);
            }
        }

        public static string PageNotFound_Title {
            get {
                return ResourceManager.GetString("PageNotFound_Title", resourceCulture);
            }
        }

        public static string PasswordForgotten_GoToConnection {
            get {
                return ResourceManager.GetString("PasswordForgotten_GoToConnection", resourceCulture);
            }
        }

        public static string PasswordForgotten_InvalidToken {
            get {
                return ResourceManager.GetString("PasswordForgotten_InvalidToken", resourceCulture);
            }
        }

        public static string PasswordForgotten_NoAccountWithEmail {
            get {
                return ResourceManager.GetString("PasswordForgotten_NoAccountWithEmail", resourceCulture);
            }
        }

        public static string PasswordForgotten_NoAccountWithUserId {
            get {
                return ResourceManager.GetString("PasswordForgotten_NoAccountWithUserId", resourceCulture);
            }
        }

        public static string PasswordForgotten_NotActivated {
            get {
                return ResourceManager.GetString("PasswordForgotten_NotActivated", resourceCulture);
            }
        }

        public static string PasswordForgotten_PlaceholderEmail {
            get {
                return ResourceManager.GetString("PasswordForgotten_PlaceholderEmail", resourceCulture);
            }
        }

        public static string PasswordForgotten_SendResetLink {
            get {
                return ResourceManager.GetString("PasswordForgotten_SendResetLink", resourceCulture);
            }
        }

        public static string PasswordForgotten_SendSuccessMessage {
            get {
                return ResourceManager.GetString("PasswordForgotten_SendSuccessMessage", resourceCulture);
            }
        }

        public static string PasswordForgotten_SendSuccessMessageWithEmail {
            get {
                return ResourceManager.GetString("PasswordForgotten_SendSuccessMessageWithEmail", resourceCulture);
            }
        }

        public static string PasswordForgotten_Title {
            get {
                return ResourceManager.GetString("PasswordForgotten_Title", resourceCulture);
            }
        }

        public static string PasswordForgottenOrganisation_GoToConnection {
            get {
                return ResourceManager.GetString("PasswordForgottenOrganisation_GoToConnection", resourceCulture);
            }
        }

        public static string PasswordForgottenOrganisation_PlaceholderEmail {
            get {
                return ResourceManager.GetString("PasswordForgottenOrganisation_PlaceholderEmail", resourceCulture);
            }
        }

        public static string PasswordForgottenOrganisation_SendResetLink {
            get {
                return ResourceManager.GetString("PasswordForgottenOrganisation_SendResetLink", resourceCulture);
            }
        }

        public static string PasswordForgottenOrganisation_SendSuccessMessage {
            get {
                return ResourceManager.GetString("PasswordForgottenOrganisation_SendSuccessMessage", resourceCulture);
            }
        }

        public static string PasswordForgottenOrganisation_Title {
            get {
                return ResourceManager.GetString("PasswordForgottenOrganisation_Title", resourceCulture);
            }
        }

        public static string PastCurrentFuture_Label_Current {
            get {
                return ResourceManager.GetString("PastCurrentFuture_Label_Current", resourceCulture);
            }
        }

        public static string PastCurrentFuture_Label_Future {
            get {
                return ResourceManager.GetString("PastCurrentFuture_Label_Future", resourceCulture);
            }
        }

        public static string PastCurrentFuture_Label_Past {
            get {
                return ResourceManager.GetString("PastCurrentFuture_Label_Past", resourceCulture);
            }
        }

        public static string Payment_PortalNotAccessibleToUser {
            get {
                return ResourceManager.GetString("Payment_PortalNotAccessibleToUser", resourceCulture);
            }
        }

        public static string PaymentMode_BannerMessageFormat {
            get {
                return ResourceManager.GetString("PaymentMode_BannerMessageFormat", resourceCulture);
            }
        }

        public static string PaymentMode_BannerTitle {
            get {
                return ResourceManager.GetString("PaymentMode_BannerTitle", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmDeleteMessage", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmDeleteTitle", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmDisableMessage", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmDisableTitle {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmDisableTitle", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmEnableMessage {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmEnableMessage", resourceCulture);
            }
        }

        public static string PaymentMode_ConfirmEnableTitle {
            get {
                return ResourceManager.GetString("PaymentMode_ConfirmEnableTitle", resourceCulture);
            }
        }

        public static string PaymentMode_CreateButtonText {
            get {
                return ResourceManager.GetString("PaymentMode_CreateButtonText", resourceCulture);
            }
        }

        public static string PaymentMode_Default {
            get {
                return ResourceManager.GetString("PaymentMode_Default", resourceCulture);
            }
        }

        public static string PaymentMode_DisabledMessage {
            get {
                return ResourceManager.GetString("PaymentMode_DisabledMessage", resourceCulture);
            }
        }

        public static string PaymentMode_Error_CannotDeleteAppointmentExistsMessage_Format {
            get {
                return ResourceManager.GetString("PaymentMode_Error_CannotDeleteAppointmentExistsMessage_Format", resourceCulture);
            }
        }

        public static string PaymentMode_IsDefault_Description {
            get {
                return ResourceManager.GetString("PaymentMode_IsDefault_Description", resourceCulture);
            }
        }

        public static string PaymentMode_Name {
            get {
                return ResourceManager.GetString("PaymentMode_Name", resourceCulture);
            }
        }

        public static string PaymentMode_Name_Placeholder {
            get {
                return ResourceManager.GetString("PaymentMode_Name_Placeholder", resourceCulture);
            }
        }

        public static string PaymentMode_PaymentInstructions {
            get {
                return ResourceManager.GetString("PaymentMode_PaymentInstructions", resourceCulture);
            }
        }

        public static string PaymentMode_PaymentInstructions_Placeholder {
            get {
                return ResourceManager.GetString("PaymentMode_PaymentInstructions_Placeholder", resourceCulture);
            }
        }

        public static string PaymentMode_Remark {
            get {
                return ResourceManager.GetString("PaymentMode_Remark", resourceCulture);
            }
        }

        public static string PaymentMode_Remark_Placeholder {
            get {
                return ResourceManager.GetString("PaymentMode_Remark_Placeholder", resourceCulture);
            }
        }

        public static string PaymentMode_Title_Create {
            get {
                return ResourceManager.GetString("PaymentMode_Title_Create", resourceCulture);
            }
        }

        public static string PaymentMode_Title_Update {
            get {
                return ResourceManager.GetString("PaymentMode_Title_Update", resourceCulture);
            }
        }

        public static string PaymentModeList_NoPaymentModeATM {
            get {
                return ResourceManager.GetString("PaymentModeList_NoPaymentModeATM", resourceCulture);
            }
        }

        public static string PaymentModeList_NoPaymentModeATM_Description {
            get {
                return ResourceManager.GetString("PaymentModeList_NoPaymentModeATM_Description", resourceCulture);
            }
        }

        public static string PaymentModeList_Title {
            get {
                return ResourceManager.GetString("PaymentModeList_Title", resourceCulture);
            }
        }

        public static string PaymentSuccess_BillingInfoButtonText {
            get {
                return ResourceManager.GetString("PaymentSuccess_BillingInfoButtonText", resourceCulture);
            }
        }

        public static string PaymentSuccess_ButtonText {
            get {
                return ResourceManager.GetString("PaymentSuccess_ButtonText", resourceCulture);
            }
        }

        public static string PaymentSuccess_Message_Format {
            get {
                return ResourceManager.GetString("PaymentSuccess_Message_Format", resourceCulture);
            }
        }

        public static string PaymentSuccess_Title {
            get {
                return ResourceManager.GetString("PaymentSuccess_Title", resourceCulture);
            }
        }

        public static string Periodicity_Each12Months {
            get {
                return ResourceManager.GetString("Periodicity_Each12Months", resourceCulture);
            }
        }

        public static string Periodicity_Each2Months {
            get {
                return ResourceManager.GetString("Periodicity_Each2Months", resourceCulture);
            }
        }

        public static string Periodicity_Each2Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each2Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each3Months {
            get {
                return ResourceManager.GetString("Periodicity_Each3Months", resourceCulture);
            }
        }

        public static string Periodicity_Each3Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each3Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each4Months {
            get {
                return ResourceManager.GetString("Periodicity_Each4Months", resourceCulture);
            }
        }

        public static string Periodicity_Each4Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each4Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each5Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each5Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each6Months {
            get {
                return ResourceManager.GetString("Periodicity_Each6Months", resourceCulture);
            }
        }

        public static string Periodicity_Each6Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each6Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each7Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each7Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each8Weeks {
            get {
                return ResourceManager.GetString("Periodicity_Each8Weeks", resourceCulture);
            }
        }

        public static string Periodicity_Each9Months {
            get {
                return ResourceManager.GetString("Periodicity_Each9Months", resourceCulture);
            }
        }

        public static string Periodicity_EachMonth {
            get {
                return ResourceManager.GetString("Periodicity_EachMonth", resourceCulture);
            }
        }

        public static string Periodicity_EachWeek {
            get {
                return ResourceManager.GetString("Periodicity_EachWeek", resourceCulture);
            }
        }

        public static string Planning_ConfigurationText {
            get {
                return ResourceManager.GetString("Planning_ConfigurationText", resourceCulture);
            }
        }

        public static string Planning_GoToDate {
            get {
                return ResourceManager.GetString("Planning_GoToDate", resourceCulture);
            }
        }

        public static string Planning_GoToMonth {
            get {
                return ResourceManager.GetString("Planning_GoToMonth", resourceCulture);
            }
        }

        public static string Planning_GoToPlanningOverviewText {
            get {
                return ResourceManager.GetString("Planning_GoToPlanningOverviewText", resourceCulture);
            }
        }

        public static string Planning_LevelText {
            get {
                return ResourceManager.GetString("Planning_LevelText", resourceCulture);
            }
        }

        public static string Planning_LocationText {
            get {
                return ResourceManager.GetString("Planning_LocationText", resourceCulture);
            }
        }

        public static string Planning_ManageClosuresText {
            get {
                return ResourceManager.GetString("Planning_ManageClosuresText", resourceCulture);
            }
        }

        public static string Planning_MenuCreate_NewGroupAppointment_Detail1 {
            get {
                return ResourceManager.GetString("Planning_MenuCreate_NewGroupAppointment_Detail1", resourceCulture);
            }
        }

        public static string Planning_MenuCreate_NewGroupAppointment_Detail2 {
            get {
                return ResourceManager.GetString("Planning_MenuCreate_NewGroupAppointment_Detail2", resourceCulture);
            }
        }

        public static string Planning_MenuCreate_NewGroupAppointment_Title {
            get {
                return ResourceManager.GetString("Planning_MenuCreate_NewGroupAppointment_Title", resourceCulture);
            }
        }

        public static string Planning_MenuCreate_NewIndividualAppointment_Detail {
            get {
                return ResourceManager.GetString("Planning_MenuCreate_NewIndividualAppointment_Detail", resourceCulture);
            }
        }

        public static string Planning_MenuCreate_NewIndividualAppointment_Title {
            get {
                return ResourceManager.GetString("Planning_MenuCreate_NewIndividualAppointment_Title", resourceCulture);
            }
        }

        public static string Planning_MonthFormat {
            get {
                return ResourceManager.GetString("Planning_MonthFormat", resourceCulture);
            }
        }

        public static string Planning_MoreMenuText {
            get {
                return ResourceManager.GetString("Planning_MoreMenuText", resourceCulture);
            }
        }

        public static string Planning_NoEvent {
            get {
                return ResourceManager.GetString("Planning_NoEvent", resourceCulture);
            }
        }

        public static string Planning_ReservationCountLongFormat {
            get {
                return ResourceManager.GetString("Planning_ReservationCountLongFormat", resourceCulture);
            }
        }

        public static string Planning_ReservationCountShortFormat {
            get {
                return ResourceManager.GetString("Planning_ReservationCountShortFormat", resourceCulture);
            }
        }

        public static string Planning_ScheduleViewType_Agenda {
            get {
                return ResourceManager.GetString("Planning_ScheduleViewType_Agenda", resourceCulture);
            }
        }

        public static string Planning_ScheduleViewType_Day {
            get {
                return ResourceManager.GetString("Planning_ScheduleViewType_Day", resourceCulture);
            }
        }

        public static string Planning_ScheduleViewType_Month {
            get {
                return ResourceManager.GetString("Planning_ScheduleViewType_Month", resourceCulture);
            }
        }

        public static string Planning_ScheduleViewType_Week {
            get {
                return ResourceManager.GetString("Planning_ScheduleViewType_Week", resourceCulture);
            }
        }

        public static string Planning_SwitchScheduleViewText {
            get {
                return ResourceManager.GetString("Planning_SwitchScheduleViewText", resourceCulture);
            }
        }

        public static string Planning_SwitchScheduleViewTitle {
            get {
                return ResourceManager.GetString("Planning_SwitchScheduleViewTitle", resourceCulture);
            }
        }

        public static string Planning_Title {
            get {
                return ResourceManager.GetString("Planning_Title", resourceCulture);
            }
        }

        public static string Planning_TodayButtonText {
            get {
                return ResourceManager.GetString("Planning_TodayButtonText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningButtonText {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningButtonText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningCompletedMessage {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningCompletedMessage", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningConfirmButtonText {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningConfirmButtonText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningConfirmText {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningConfirmText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningConfirmTitle {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningConfirmTitle", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningDescription {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningDescription", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ClearPlanningTitle {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ClearPlanningTitle", resourceCulture);
            }
        }

        public static string PlanningConfiguration_ErrorHours {
            get {
                return ResourceManager.GetString("PlanningConfiguration_ErrorHours", resourceCulture);
            }
        }

        public static string PlanningConfiguration_HourRangeSubText {
            get {
                return ResourceManager.GetString("PlanningConfiguration_HourRangeSubText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_HourRangeText {
            get {
                return ResourceManager.GetString("PlanningConfiguration_HourRangeText", resourceCulture);
            }
        }

        public static string PlanningConfiguration_HoursTextFormat {
            get {
                return ResourceManager.GetString("PlanningConfiguration_HoursTextFormat", resourceCulture);
            }
        }

        public static string PlanningConfiguration_Title {
            get {
                return ResourceManager.GetString("PlanningConfiguration_Title", resourceCulture);
            }
        }

        public static string PopupCancelCourse_Message {
            get {
                return ResourceManager.GetString("PopupCancelCourse_Message", resourceCulture);
            }
        }

        public static string PopupCancelCourse_Reason {
            get {
                return ResourceManager.GetString("PopupCancelCourse_Reason", resourceCulture);
            }
        }

        public static string PopupCancelCourse_ReasonPlaceholder {
            get {
                return ResourceManager.GetString("PopupCancelCourse_ReasonPlaceholder", resourceCulture);
            }
        }

        public static string PopupCancelCourse_Title {
            get {
                return ResourceManager.GetString("PopupCancelCourse_Title", resourceCulture);
            }
        }

        public static string PopupCancelReservation_Message {
            get {
                return ResourceManager.GetString("PopupCancelReservation_Message", resourceCulture);
            }
        }

        public static string PopupCancelReservation_Reason {
            get {
                return ResourceManager.GetString("PopupCancelReservation_Reason", resourceCulture);
            }
        }

        public static string PopupCancelReservation_ReasonPlaceholder {
            get {
                return ResourceManager.GetString("PopupCancelReservation_ReasonPlaceholder", resourceCulture);
            }
        }

        public static string PopupCancelReservation_TitleFormat {
            get {
                return ResourceManager.GetString("PopupCancelReservation_TitleFormat", resourceCulture);
            }
        }

        public static string PopupDogLevelHistory_CurrentLevel {
            get {
                return ResourceManager.GetString("PopupDogLevelHistory_CurrentLevel", resourceCulture);
            }
        }

        public static string PopupDogLevelHistory_FromNewestToOldest {
            get {
                return ResourceManager.GetString("PopupDogLevelHistory_FromNewestToOldest", resourceCulture);
            }
        }

        public static string PopupDogLevelHistory_ObtainedOn {
            get {
                return ResourceManager.GetString("PopupDogLevelHistory_ObtainedOn", resourceCulture);
            }
        }

        public static string PopupDogLevelHistory_Title {
            get {
                return ResourceManager.GetString("PopupDogLevelHistory_Title", resourceCulture);
            }
        }

        public static string PopupEditDogLevel_AssignButtonText {
            get {
                return ResourceManager.GetString("PopupEditDogLevel_AssignButtonText", resourceCulture);
            }
        }

        public static string PopupEditDogLevel_ChooseLevel {
            get {
                return ResourceManager.GetString("PopupEditDogLevel_ChooseLevel", resourceCulture);
            }
        }
    }
}
