namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string EditAppointment_Condition_OpeningText {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_OpeningText", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_OpeningTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_OpeningTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeMessage_Plural {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeMessage_Plural", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeMessage_Singular {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeMessage_Singular", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_ClientsWithReservationInformedOfDateChangeTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_DateChangesNotAppliedMessage {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_DateChangesNotAppliedMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_DateChangesNotAppliedTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_DateChangesNotAppliedTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_DeleteRepetitionMessage {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_DeleteRepetitionMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_DeleteRepetitionTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_DeleteRepetitionTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_IsDogRequiredChangesNotAppliedMessage {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_IsDogRequiredChangesNotAppliedMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_Confirm_IsDogRequiredChangesNotAppliedTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Confirm_IsDogRequiredChangesNotAppliedTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_CostInUnit {
            get {
                return ResourceManager.GetString("EditAppointment_CostInUnit", resourceCulture);
            }
        }
        
        public static string EditAppointment_CustomizePaymentModes {
            get {
                return ResourceManager.GetString("EditAppointment_CustomizePaymentModes", resourceCulture);
            }
        }
        
        public static string EditAppointment_CustomizePaymentModes_DisabledMessageFormat {
            get {
                return ResourceManager.GetString("EditAppointment_CustomizePaymentModes_DisabledMessageFormat", resourceCulture);
            }
        }
        
        public static string EditAppointment_CustomizeRegistrationConditions {
            get {
                return ResourceManager.GetString("EditAppointment_CustomizeRegistrationConditions", resourceCulture);
            }
        }
        
        public static string EditAppointment_CustomizeRegistrationConditions_DisabledMessageFormat {
            get {
                return ResourceManager.GetString("EditAppointment_CustomizeRegistrationConditions_DisabledMessageFormat", resourceCulture);
            }
        }
        
        public static string EditAppointment_DeleteOrganisationImageMessage {
            get {
                return ResourceManager.GetString("EditAppointment_DeleteOrganisationImageMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_DeleteOrganisationImageTitle {
            get {
                return ResourceManager.GetString("EditAppointment_DeleteOrganisationImageTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_DiscardChanges_Message {
            get {
                return ResourceManager.GetString("EditAppointment_DiscardChanges_Message", resourceCulture);
            }
        }
        
        public static string EditAppointment_DiscardChanges_Title {
            get {
                return ResourceManager.GetString("EditAppointment_DiscardChanges_Title", resourceCulture);
            }
        }
        
        public static string EditAppointment_DiscardCreation_Message {
            get {
                return ResourceManager.GetString("EditAppointment_DiscardCreation_Message", resourceCulture);
            }
        }
        
        public static string EditAppointment_DiscardCreation_Title {
            get {
                return ResourceManager.GetString("EditAppointment_DiscardCreation_Title", resourceCulture);
            }
        }
        
        public static string EditAppointment_DogRequiredMessage_No {
            get {
                return ResourceManager.GetString("EditAppointment_DogRequiredMessage_No", resourceCulture);
            }
        }
        
        public static string EditAppointment_DogRequiredMessage_Yes {
            get {
                return ResourceManager.GetString("EditAppointment_DogRequiredMessage_Yes", resourceCulture);
            }
        }
        
        public static string EditAppointment_DoNotRepeat {
            get {
                return ResourceManager.GetString("EditAppointment_DoNotRepeat", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_AtLeastOneActivityShouldBeChecked {
            get {
                return ResourceManager.GetString("EditAppointment_Error_AtLeastOneActivityShouldBeChecked", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_AtLeastOneClientTypeShouldBeChecked {
            get {
                return ResourceManager.GetString("EditAppointment_Error_AtLeastOneClientTypeShouldBeChecked", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_AtLeastOnePaymentModeShouldBeChecked {
            get {
                return ResourceManager.GetString("EditAppointment_Error_AtLeastOnePaymentModeShouldBeChecked", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_CannotCreateDuringClosure {
            get {
                return ResourceManager.GetString("EditAppointment_Error_CannotCreateDuringClosure", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_CustomizedRegistrationConditions_Invalid {
            get {
                return ResourceManager.GetString("EditAppointment_Error_CustomizedRegistrationConditions_Invalid", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_IsRepeatedShouldBeAnswered {
            get {
                return ResourceManager.GetString("EditAppointment_Error_IsRepeatedShouldBeAnswered", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_LocationClientIsUnknown {
            get {
                return ResourceManager.GetString("EditAppointment_Error_LocationClientIsUnknown", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_PriceForInactiveClientsIsRequired {
            get {
                return ResourceManager.GetString("EditAppointment_Error_PriceForInactiveClientsIsRequired", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_PriceForProspectsIsRequired {
            get {
                return ResourceManager.GetString("EditAppointment_Error_PriceForProspectsIsRequired", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_StartDateIsDuringClosure {
            get {
                return ResourceManager.GetString("EditAppointment_Error_StartDateIsDuringClosure", resourceCulture);
            }
        }
        
        public static string EditAppointment_Error_StartTimeShouldBeLessThanEndTime {
            get {
                return ResourceManager.GetString("EditAppointment_Error_StartTimeShouldBeLessThanEndTime", resourceCulture);
            }
        }
        
        public static string EditAppointment_IsDogRequiredForbiddenBecauseReservations {
            get {
                return ResourceManager.GetString("EditAppointment_IsDogRequiredForbiddenBecauseReservations", resourceCulture);
            }
        }
        
        public static string EditAppointment_IsRepeatedQuestion {
            get {
                return ResourceManager.GetString("EditAppointment_IsRepeatedQuestion", resourceCulture);
            }
        }
        
        public static string EditAppointment_IsReservableByActiveClientsFormat {
            get {
                return ResourceManager.GetString("EditAppointment_IsReservableByActiveClientsFormat", resourceCulture);
            }
        }
        
        public static string EditAppointment_IsReservableByInactiveClients {
            get {
                return ResourceManager.GetString("EditAppointment_IsReservableByInactiveClients", resourceCulture);
            }
        }
        
        public static string EditAppointment_IsReservableByProspect {
            get {
                return ResourceManager.GetString("EditAppointment_IsReservableByProspect", resourceCulture);
            }
        }
        
        public static string EditAppointment_LocationIsVisibleByClientMessage {
            get {
                return ResourceManager.GetString("EditAppointment_LocationIsVisibleByClientMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_MessageDateChangeNotAppliedWithReservation {
            get {
                return ResourceManager.GetString("EditAppointment_MessageDateChangeNotAppliedWithReservation", resourceCulture);
            }
        }
        
        public static string EditAppointment_MessageReservationsExist {
            get {
                return ResourceManager.GetString("EditAppointment_MessageReservationsExist", resourceCulture);
            }
        }
        
        public static string EditAppointment_NameIsVisibleByClientMessage {
            get {
                return ResourceManager.GetString("EditAppointment_NameIsVisibleByClientMessage", resourceCulture);
            }
        }
        
        public static string EditAppointment_OnlineReservationDisabledMessagePrefix {
            get {
                return ResourceManager.GetString("EditAppointment_OnlineReservationDisabledMessagePrefix", resourceCulture);
            }
        }
        
        public static string EditAppointment_Popup_ChooseScheduleColor {
            get {
                return ResourceManager.GetString("EditAppointment_Popup_ChooseScheduleColor", resourceCulture);
            }
        }
        
        public static string EditAppointment_PopupNameColor_OkButtonText {
            get {
                return ResourceManager.GetString("EditAppointment_PopupNameColor_OkButtonText", resourceCulture);
            }
        }
        
        public static string EditAppointment_PopupNameColor_Title {
            get {
                return ResourceManager.GetString("EditAppointment_PopupNameColor_Title", resourceCulture);
            }
        }
        
        public static string EditAppointment_ReservationActivated {
            get {
                return ResourceManager.GetString("EditAppointment_ReservationActivated", resourceCulture);
            }
        }
        
        public static string EditAppointment_ReservationDesactivated {
            get {
                return ResourceManager.GetString("EditAppointment_ReservationDesactivated", resourceCulture);
            }
        }
        
        public static string EditAppointment_SelectImageTitle {
            get {
                return ResourceManager.GetString("EditAppointment_SelectImageTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Separators_Appearance {
            get {
                return ResourceManager.GetString("EditAppointment_Separators_Appearance", resourceCulture);
            }
        }
        
        public static string EditAppointment_Separators_Location {
            get {
                return ResourceManager.GetString("EditAppointment_Separators_Location", resourceCulture);
            }
        }
        
        public static string EditAppointment_Separators_OnlineReservations {
            get {
                return ResourceManager.GetString("EditAppointment_Separators_OnlineReservations", resourceCulture);
            }
        }
        
        public static string EditAppointment_ShowCostForInactiveClients {
            get {
                return ResourceManager.GetString("EditAppointment_ShowCostForInactiveClients", resourceCulture);
            }
        }
        
        public static string EditAppointment_ShowCostForProspects {
            get {
                return ResourceManager.GetString("EditAppointment_ShowCostForProspects", resourceCulture);
            }
        }
        
        public static string EditAppointment_TitleDuplicateOccurrence {
            get {
                return ResourceManager.GetString("EditAppointment_TitleDuplicateOccurrence", resourceCulture);
            }
        }
        
        public static string EditAppointment_TitleDuplicateRecurrence {
            get {
                return ResourceManager.GetString("EditAppointment_TitleDuplicateRecurrence", resourceCulture);
            }
        }
        
        public static string EditAppointment_TitleInsert {
            get {
                return ResourceManager.GetString("EditAppointment_TitleInsert", resourceCulture);
            }
        }
        
        public static string EditAppointment_TitleUpdateOccurrence {
            get {
                return ResourceManager.GetString("EditAppointment_TitleUpdateOccurrence", resourceCulture);
            }
        }
        
        public static string EditAppointment_TitleUpdateRecurrence {
            get {
                return ResourceManager.GetString("EditAppointment_TitleUpdateRecurrence", resourceCulture);
            }
        }
        
        public static string EditAppointment_WhatDogLevelsArePossible {
            get {
                return ResourceManager.GetString("EditAppointment_WhatDogLevelsArePossible", resourceCulture);
            }
        }
        
        public static string EditAppointment_WhoCanRegister {
            get {
                return ResourceManager.GetString("EditAppointment_WhoCanRegister", resourceCulture);
            }
        }
        
        public static string EditAppointment_WithActivityFormat_Plural {
            get {
                return ResourceManager.GetString("EditAppointment_WithActivityFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditAppointment_WithActivityFormat_Singular {
            get {
                return ResourceManager.GetString("EditAppointment_WithActivityFormat_Singular", resourceCulture);
            }
        }
        
        public static string EditArticle_Content_Title {
            get {
                return ResourceManager.GetString("EditArticle_Content_Title", resourceCulture);
            }
        }
        
        public static string EditArticle_CreateDescription {
            get {
                return ResourceManager.GetString("EditArticle_CreateDescription", resourceCulture);
            }
        }
        
        public static string EditArticle_Display_Title {
            get {
                return ResourceManager.GetString("EditArticle_Display_Title", resourceCulture);
            }
        }
        
        public static string EditArticle_HeaderType_Image {
            get {
                return ResourceManager.GetString("EditArticle_HeaderType_Image", resourceCulture);
            }
        }
        
        public static string EditArticle_HeaderType_None {
            get {
                return ResourceManager.GetString("EditArticle_HeaderType_None", resourceCulture);
            }
        }
        
        public static string EditArticle_HeaderType_Video {
            get {
                return ResourceManager.GetString("EditArticle_HeaderType_Video", resourceCulture);
            }
        }
        
        public static string EditArticle_SaveCompleted {
            get {
                return ResourceManager.GetString("EditArticle_SaveCompleted", resourceCulture);
            }
        }
        
        public static string EditArticle_Share_Title {
            get {
                return ResourceManager.GetString("EditArticle_Share_Title", resourceCulture);
            }
        }
        
        public static string EditArticle_Share_TooltipDescription {
            get {
                return ResourceManager.GetString("EditArticle_Share_TooltipDescription", resourceCulture);
            }
        }
        
        public static string EditArticle_Share_TooltipImage {
            get {
                return ResourceManager.GetString("EditArticle_Share_TooltipImage", resourceCulture);
            }
        }
        
        public static string EditArticle_Share_TooltipTitle {
            get {
                return ResourceManager.GetString("EditArticle_Share_TooltipTitle", resourceCulture);
            }
        }
        
        public static string EditArticle_Share_TooltipVideo {
            get {
                return ResourceManager.GetString("EditArticle_Share_TooltipVideo", resourceCulture);
            }
        }
        
        public static string EditArticle_UpdateDescription {
            get {
                return ResourceManager.GetString("EditArticle_UpdateDescription", resourceCulture);
            }
        }
        
        public static string EditArticle_Warning_NotAvailableBeforeSave {
            get {
                return ResourceManager.GetString("EditArticle_Warning_NotAvailableBeforeSave", resourceCulture);
            }
        }
        
        public static string EditClientPage_EmailRequiredForOnlineReservation {
            get {
                return ResourceManager.GetString("EditClientPage_EmailRequiredForOnlineReservation", resourceCulture);
            }
        }
        
        public static string EditClientPage_Title {
            get {
                return ResourceManager.GetString("EditClientPage_Title", resourceCulture);
            }
        }
        
        public static string EditClosure_Error_PleaseChooseClosingPeriod {
            get {
                return ResourceManager.GetString("EditClosure_Error_PleaseChooseClosingPeriod", resourceCulture);
            }
        }
        
        public static string EditClosure_Error_SaveClosureFailed {
            get {
                return ResourceManager.GetString("EditClosure_Error_SaveClosureFailed", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_ClosureReason {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_ClosureReason", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_ClosureReasonInfo {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_ClosureReasonInfo", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_DateTimeRange {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_DateTimeRange", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_Message {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_Message", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_MessageStartDate {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_MessageStartDate", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_MessageStartDateInfo {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_MessageStartDateInfo", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_ShouldShowMessage {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_ShouldShowMessage", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldLabel_ShouldShowMessageDetail {
            get {
                return ResourceManager.GetString("EditClosure_FieldLabel_ShouldShowMessageDetail", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldPlaceholder_DateTimeRange {
            get {
                return ResourceManager.GetString("EditClosure_FieldPlaceholder_DateTimeRange", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldPlaceholder_Message {
            get {
                return ResourceManager.GetString("EditClosure_FieldPlaceholder_Message", resourceCulture);
            }
        }
        
        public static string EditClosure_FieldPlaceholder_MessageStartDate {
            get {
                return ResourceManager.GetString("EditClosure_FieldPlaceholder_MessageStartDate", resourceCulture);
            }
        }
        
        public static string EditClosure_ManageMessage_ButtonText {
            get {
                return ResourceManager.GetString("EditClosure_ManageMessage_ButtonText", resourceCulture);
            }
        }
        
        public static string EditClosure_Step1_ChooseDuration {
            get {
                return ResourceManager.GetString("EditClosure_Step1_ChooseDuration", resourceCulture);
            }
        }
        
        public static string EditClosure_Step1_TitleInsert {
            get {
                return ResourceManager.GetString("EditClosure_Step1_TitleInsert", resourceCulture);
            }
        }
        
        public static string EditClosure_Step1_TitleUpdate {
            get {
                return ResourceManager.GetString("EditClosure_Step1_TitleUpdate", resourceCulture);
            }
        }
        
        public static string EditClosure_Step2_Title {
            get {
                return ResourceManager.GetString("EditClosure_Step2_Title", resourceCulture);
            }
        }
        
        public static string EditClosure_Step3_Title {
            get {
                return ResourceManager.GetString("EditClosure_Step3_Title", resourceCulture);
            }
        }
        
        public static string EditDog_Error_InvalidBirthDate {
            get {
                return ResourceManager.GetString("EditDog_Error_InvalidBirthDate", resourceCulture);
            }
        }
        
        public static string EditDog_Error_No_Level {
            get {
                return ResourceManager.GetString("EditDog_Error_No_Level", resourceCulture);
            }
        }
        
        public static string EditDog_Error_No_Name {
            get {
                return ResourceManager.GetString("EditDog_Error_No_Name", resourceCulture);
            }
        }
        
        public static string EditDogPage_TitleInsert {
            get {
                return ResourceManager.GetString("EditDogPage_TitleInsert", resourceCulture);
            }
        }
        
        public static string EditDogPage_TitleUpdate {
            get {
                return ResourceManager.GetString("EditDogPage_TitleUpdate", resourceCulture);
            }
        }
        
        public static string EditMembership_ActivityEmptyState_ErrorMEssage {
            get {
                return ResourceManager.GetString("EditMembership_ActivityEmptyState_ErrorMEssage", resourceCulture);
            }
        }
        
        public static string EditMembership_ActivityEmptyState_Text {
            get {
                return ResourceManager.GetString("EditMembership_ActivityEmptyState_Text", resourceCulture);
            }
        }
        
        public static string EditMembership_ActivityNoneRemainingDescription {
            get {
                return ResourceManager.GetString("EditMembership_ActivityNoneRemainingDescription", resourceCulture);
            }
        }
        
        public static string EditMembership_ActivityNoneRemainingTitle {
            get {
                return ResourceManager.GetString("EditMembership_ActivityNoneRemainingTitle", resourceCulture);
            }
        }
        
        public static string EditMembership_ConfirmDeleteActivityMessage {
            get {
                return ResourceManager.GetString("EditMembership_ConfirmDeleteActivityMessage", resourceCulture);
            }
        }
        
        public static string EditMembership_ConfirmDeleteActivityTitle {
            get {
                return ResourceManager.GetString("EditMembership_ConfirmDeleteActivityTitle", resourceCulture);
            }
        }
        
        public static string EditMembership_CustomizedOfferNameFormat {
            get {
                return ResourceManager.GetString("EditMembership_CustomizedOfferNameFormat", resourceCulture);
            }
        }
        
        public static string EditMembership_NoUnitCountLimit_Text {
            get {
                return ResourceManager.GetString("EditMembership_NoUnitCountLimit_Text", resourceCulture);
            }
        }
        
        public static string EditMembership_OnlineSaveRequired {
            get {
                return ResourceManager.GetString("EditMembership_OnlineSaveRequired", resourceCulture);
            }
        }
        
        public static string EditMembership_PopupActivity_AddButtonText {
            get {
                return ResourceManager.GetString("EditMembership_PopupActivity_AddButtonText", resourceCulture);
            }
        }
        
        public static string EditMembership_SelectActivitySubTitle {
            get {
                return ResourceManager.GetString("EditMembership_SelectActivitySubTitle", resourceCulture);
            }
        }
        
        public static string EditMembership_SelectActivityTitle {
            get {
                return ResourceManager.GetString("EditMembership_SelectActivityTitle", resourceCulture);
            }
        }
        
        public static string EditMembership_Separator_Activities {
            get {
                return ResourceManager.GetString("EditMembership_Separator_Activities", resourceCulture);
            }
        }
        
        public static string EditMembership_UnitCountLimit_Text {
            get {
                return ResourceManager.GetString("EditMembership_UnitCountLimit_Text", resourceCulture);
            }
        }
        
        public static string EditMembership_ValidityLimit_Text {
            get {
                return ResourceManager.GetString("EditMembership_ValidityLimit_Text", resourceCulture);
            }
        }
        
        public static string EditMembershipPage_TitleInsert {
            get {
                return ResourceManager.GetString("EditMembershipPage_TitleInsert", resourceCulture);
            }
        }
        
        public static string EditMembershipPage_TitleUpdate {
            get {
                return ResourceManager.GetString("EditMembershipPage_TitleUpdate", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_Message_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_Both_Message_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_NoEmailToSend {
            get {
                return ResourceManager.GetString("EditMessage_Both_NoEmailToSend", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_NoSMSToSend {
            get {
                return ResourceManager.GetString("EditMessage_Both_NoSMSToSend", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_PopupMessage {
            get {
                return ResourceManager.GetString("EditMessage_Both_PopupMessage", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_PopupTitle {
            get {
                return ResourceManager.GetString("EditMessage_Both_PopupTitle", resourceCulture);
            }
        }
        
        public static string EditMessage_Both_Subject_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_Both_Subject_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_Channels_Both {
            get {
                return ResourceManager.GetString("EditMessage_Channels_Both", resourceCulture);
            }
        }
        
        public static string EditMessage_Channels_Email {
            get {
                return ResourceManager.GetString("EditMessage_Channels_Email", resourceCulture);
            }
        }
        
        public static string EditMessage_Channels_EmptyState {
            get {
                return ResourceManager.GetString("EditMessage_Channels_EmptyState", resourceCulture);
            }
        }
        
        public static string EditMessage_Channels_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_Channels_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_Channels_SMS {
            get {
                return ResourceManager.GetString("EditMessage_Channels_SMS", resourceCulture);
            }
        }
        
        public static string EditMessage_Email_ComposeButtonText {
            get {
                return ResourceManager.GetString("EditMessage_Email_ComposeButtonText", resourceCulture);
            }
        }
        
        public static string EditMessage_Email_Message_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_Email_Message_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_Email_Message_Placeholder {
            get {
                return ResourceManager.GetString("EditMessage_Email_Message_Placeholder", resourceCulture);
            }
        }
        
        public static string EditMessage_Email_Subject_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_Email_Subject_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_Email_Subject_Placeholder {
            get {
                return ResourceManager.GetString("EditMessage_Email_Subject_Placeholder", resourceCulture);
            }
        }
        
        public static string EditMessage_Options_PreferenceBoth {
            get {
                return ResourceManager.GetString("EditMessage_Options_PreferenceBoth", resourceCulture);
            }
        }
        
        public static string EditMessage_Options_PreferenceEmail {
            get {
                return ResourceManager.GetString("EditMessage_Options_PreferenceEmail", resourceCulture);
            }
        }
        
        public static string EditMessage_Options_PreferenceSMS {
            get {
                return ResourceManager.GetString("EditMessage_Options_PreferenceSMS", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountEmailFormat_Plural {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountEmailFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountEmailFormat_Singular {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountEmailFormat_Singular", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountFormat_Plural {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountFormat_Singular {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountFormat_Singular", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountNoneFormat_Plural {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountNoneFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountNoneFormat_Singular {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountNoneFormat_Singular", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountSMSFormat_Plural {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountSMSFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditMessage_RecipientSummary_CountSMSFormat_Singular {
            get {
                return ResourceManager.GetString("EditMessage_RecipientSummary_CountSMSFormat_Singular", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_ComposeGroupButtonText {
            get {
                return ResourceManager.GetString("EditMessage_SMS_ComposeGroupButtonText", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Message_FieldLabel {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Message_FieldLabel", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Message_Placeholder {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Message_Placeholder", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Options_GroupSMS {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Options_GroupSMS", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Options_IndividualSMS {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Options_IndividualSMS", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_1 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_1", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_Android_1 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_Android_1", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_Android_2 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_Android_2", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_Android_3 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_Android_3", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_Android_4 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_Android_4", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_IOS_1 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_IOS_1", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_IOS_2 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_IOS_2", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_IOS_3 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_IOS_3", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_2_IOS_4 {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_2_IOS_4", resourceCulture);
            }
        }
        
        public static string EditMessage_SMS_Warning_Title {
            get {
                return ResourceManager.GetString("EditMessage_SMS_Warning_Title", resourceCulture);
            }
        }
        
        public static string EditMessage_Title {
            get {
                return ResourceManager.GetString("EditMessage_Title", resourceCulture);
            }
        }
        
        public static string EditRepetition_ErrorNoDayOfWeekChecked {
            get {
                return ResourceManager.GetString("EditRepetition_ErrorNoDayOfWeekChecked", resourceCulture);
            }
        }
        
        public static string EditRepetition_ErrorNoDayOfWeekSelected {
            get {
                return ResourceManager.GetString("EditRepetition_ErrorNoDayOfWeekSelected", resourceCulture);
            }
        }
        
        public static string EditRepetition_ErrorNoPeriodicitySelected {
            get {
                return ResourceManager.GetString("EditRepetition_ErrorNoPeriodicitySelected", resourceCulture);
            }
        }
        
        public static string EditRepetition_ErrorNoSubPeriodicityMonthSelected {
            get {
                return ResourceManager.GetString("EditRepetition_ErrorNoSubPeriodicityMonthSelected", resourceCulture);
            }
        }
        
        public static string EditShoppingPage_Title_Personalize {
            get {
                return ResourceManager.GetString("EditShoppingPage_Title_Personalize", resourceCulture);
            }
        }
    }
}
