namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string CreateReservation_Step2_CostInUnitPlaceholder {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_CostInUnitPlaceholder", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_DogIsRequired {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_DogIsRequired", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Free_Title {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Free_Title", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Membership_CostInUnitTitle {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Membership_CostInUnitTitle", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Membership_MembershipTitle {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Membership_MembershipTitle", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Plural {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Plural", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Singular {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_MembershipAccess_RemainingUnitLabel_Singular", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_MembershipAccess_Unlimited {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_MembershipAccess_Unlimited", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_MembershipActivity_Format {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_MembershipActivity_Format", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_NoDog {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_NoDog", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Paid_Price_Placeholder {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Paid_Price_Placeholder", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Paid_Title {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Paid_Title", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Payment_Free {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Payment_Free", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Payment_Membership {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Payment_Membership", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_Payment_Paid {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_Payment_Paid", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_ReservationMembership {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_ReservationMembership", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_TitleFormat {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_TitleFormat", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_UnavailableNoMembership {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_UnavailableNoMembership", resourceCulture);
            }
        }
        
        public static string CreateReservation_Step2_WhichDog {
            get {
                return ResourceManager.GetString("CreateReservation_Step2_WhichDog", resourceCulture);
            }
        }
        
        public static string CreateReservationAndIndividualAppointment_Discard_Message {
            get {
                return ResourceManager.GetString("CreateReservationAndIndividualAppointment_Discard_Message", resourceCulture);
            }
        }
        
        public static string CreateReservationAndIndividualAppointment_Discard_Title {
            get {
                return ResourceManager.GetString("CreateReservationAndIndividualAppointment_Discard_Title", resourceCulture);
            }
        }
        
        public static string CreateReservationAndIndividualAppointment_Step2_TitleFormat {
            get {
                return ResourceManager.GetString("CreateReservationAndIndividualAppointment_Step2_TitleFormat", resourceCulture);
            }
        }
        
        public static string CreateReservationAndIndividualAppointment_Step3_TitleFormat {
            get {
                return ResourceManager.GetString("CreateReservationAndIndividualAppointment_Step3_TitleFormat", resourceCulture);
            }
        }
        
        public static string Culture_Label_En {
            get {
                return ResourceManager.GetString("Culture_Label_En", resourceCulture);
            }
        }
        
        public static string Culture_Label_Fr {
            get {
                return ResourceManager.GetString("Culture_Label_Fr", resourceCulture);
            }
        }
        
        public static string CultureAcceptLanguage {
            get {
                return ResourceManager.GetString("CultureAcceptLanguage", resourceCulture);
            }
        }
        
        public static string CultureName {
            get {
                return ResourceManager.GetString("CultureName", resourceCulture);
            }
        }
        
        public static string CultureName_Stripe {
            get {
                return ResourceManager.GetString("CultureName_Stripe", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientsMapSnapshot_Description {
            get {
                return ResourceManager.GetString("Dashboard_ClientsMapSnapshot_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientsMapSnapshot_ShowMapButtonText {
            get {
                return ResourceManager.GetString("Dashboard_ClientsMapSnapshot_ShowMapButtonText", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientsMapSnapshot_Title {
            get {
                return ResourceManager.GetString("Dashboard_ClientsMapSnapshot_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientType_Description {
            get {
                return ResourceManager.GetString("Dashboard_ClientType_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientType_IncludeArchived {
            get {
                return ResourceManager.GetString("Dashboard_ClientType_IncludeArchived", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientType_LegendTitleFormat_Plural {
            get {
                return ResourceManager.GetString("Dashboard_ClientType_LegendTitleFormat_Plural", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientType_LegendTitleFormat_Singular {
            get {
                return ResourceManager.GetString("Dashboard_ClientType_LegendTitleFormat_Singular", resourceCulture);
            }
        }
        
        public static string Dashboard_ClientType_Title {
            get {
                return ResourceManager.GetString("Dashboard_ClientType_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_DogLevel_Description {
            get {
                return ResourceManager.GetString("Dashboard_DogLevel_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_DogLevel_IncludeArchived {
            get {
                return ResourceManager.GetString("Dashboard_DogLevel_IncludeArchived", resourceCulture);
            }
        }
        
        public static string Dashboard_DogLevel_LegendTitleFormat_Plural {
            get {
                return ResourceManager.GetString("Dashboard_DogLevel_LegendTitleFormat_Plural", resourceCulture);
            }
        }
        
        public static string Dashboard_DogLevel_LegendTitleFormat_Singular {
            get {
                return ResourceManager.GetString("Dashboard_DogLevel_LegendTitleFormat_Singular", resourceCulture);
            }
        }
        
        public static string Dashboard_DogLevel_Title {
            get {
                return ResourceManager.GetString("Dashboard_DogLevel_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_Description {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_EndedSinceXDayFormat {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_EndedSinceXDayFormat", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_PopupStartDateTitle {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_PopupStartDateTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_SerieLabelNoDayLeft {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_SerieLabelNoDayLeft", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_SerieLabelNoUnitLeft {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_SerieLabelNoUnitLeft", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiredMembership_Title {
            get {
                return ResourceManager.GetString("Dashboard_ExpiredMembership_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_CountPlaceholder {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_CountPlaceholder", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_Description {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingDayCount {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingDayCount", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingDayCount_End {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingDayCount_End", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingDayCount_Start {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingDayCount_Start", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount_End {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount_End", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount_Start {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_SerieLabelRemainingUnitCount_Start", resourceCulture);
            }
        }
        
        public static string Dashboard_ExpiringMembership_Title {
            get {
                return ResourceManager.GetString("Dashboard_ExpiringMembership_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_FlopReservation_Absent {
            get {
                return ResourceManager.GetString("Dashboard_FlopReservation_Absent", resourceCulture);
            }
        }
        
        public static string Dashboard_FlopReservation_AbsentSinceXDaysFormat {
            get {
                return ResourceManager.GetString("Dashboard_FlopReservation_AbsentSinceXDaysFormat", resourceCulture);
            }
        }
        
        public static string Dashboard_FlopReservation_Description {
            get {
                return ResourceManager.GetString("Dashboard_FlopReservation_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_FlopReservation_PopupStartDateTitle {
            get {
                return ResourceManager.GetString("Dashboard_FlopReservation_PopupStartDateTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_FlopReservation_Title {
            get {
                return ResourceManager.GetString("Dashboard_FlopReservation_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_Description {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_SerieLabelActive {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_SerieLabelActive", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_SerieLabelInactive {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_SerieLabelInactive", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_Title {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_TooltipCount {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_TooltipCount", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_TooltipDateMonth {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_TooltipDateMonth", resourceCulture);
            }
        }
        
        public static string Dashboard_MemberReservation_TooltipDateWeek {
            get {
                return ResourceManager.GetString("Dashboard_MemberReservation_TooltipDateWeek", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_Description {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_SerieLabel {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_SerieLabel", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_Title {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_TooltipCount {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_TooltipCount", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_TooltipDateMonth {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_TooltipDateMonth", resourceCulture);
            }
        }
        
        public static string Dashboard_NewMembership_TooltipDateWeek {
            get {
                return ResourceManager.GetString("Dashboard_NewMembership_TooltipDateWeek", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_AxisTitle {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_AxisTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_Description {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_SerieLabelActive {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_SerieLabelActive", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_SerieLabelCanceled {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_SerieLabelCanceled", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_Title {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_TooltipCount {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_TooltipCount", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_TooltipDateDay {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_TooltipDateDay", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_TooltipDateMonth {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_TooltipDateMonth", resourceCulture);
            }
        }
        
        public static string Dashboard_Reservation_TooltipDateWeek {
            get {
                return ResourceManager.GetString("Dashboard_Reservation_TooltipDateWeek", resourceCulture);
            }
        }
        
        public static string Dashboard_Title {
            get {
                return ResourceManager.GetString("Dashboard_Title", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_ClientWithReservationCountFormat_Plural {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_ClientWithReservationCountFormat_Plural", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_ClientWithReservationCountFormat_Singular {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_ClientWithReservationCountFormat_Singular", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_CountFormat_Plural {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_CountFormat_Plural", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_CountFormat_Singular {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_CountFormat_Singular", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_Description {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_Description", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_PopupPeriodTitle {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_PopupPeriodTitle", resourceCulture);
            }
        }
        
        public static string Dashboard_TopReservation_Title {
            get {
                return ResourceManager.GetString("Dashboard_TopReservation_Title", resourceCulture);
            }
        }
        
        public static string DataLoading_RetrievingAccountData {
            get {
                return ResourceManager.GetString("DataLoading_RetrievingAccountData", resourceCulture);
            }
        }
        
        public static string DeleteAccount_AccountIsBeingDeleted {
            get {
                return ResourceManager.GetString("DeleteAccount_AccountIsBeingDeleted", resourceCulture);
            }
        }
        
        public static string DeleteAccount_Body {
            get {
                return ResourceManager.GetString("DeleteAccount_Body", resourceCulture);
            }
        }
        
        public static string DeleteAccount_Completed {
            get {
                return ResourceManager.GetString("DeleteAccount_Completed", resourceCulture);
            }
        }
        
        public static string DeleteAccount_CompletedMessage {
            get {
                return ResourceManager.GetString("DeleteAccount_CompletedMessage", resourceCulture);
            }
        }
        
        public static string DeleteAccount_DeleteButtonText {
            get {
                return ResourceManager.GetString("DeleteAccount_DeleteButtonText", resourceCulture);
            }
        }
        
        public static string DeleteAccount_DeletePhraseLabel {
            get {
                return ResourceManager.GetString("DeleteAccount_DeletePhraseLabel", resourceCulture);
            }
        }
        
        public static string DeleteAccount_DeletePhrasePlaceholder {
            get {
                return ResourceManager.GetString("DeleteAccount_DeletePhrasePlaceholder", resourceCulture);
            }
        }
        
        public static string DeleteAccount_Title {
            get {
                return ResourceManager.GetString("DeleteAccount_Title", resourceCulture);
            }
        }
        
        public static string DeleteAccountForbidden_DeletionFalied {
            get {
                return ResourceManager.GetString("DeleteAccountForbidden_DeletionFalied", resourceCulture);
            }
        }
        
        public static string DeleteAccountForbidden_MessageHaveSubscription {
            get {
                return ResourceManager.GetString("DeleteAccountForbidden_MessageHaveSubscription", resourceCulture);
            }
        }
        
        public static string DeleteAccountForbidden_MessageNoAccount {
            get {
                return ResourceManager.GetString("DeleteAccountForbidden_MessageNoAccount", resourceCulture);
            }
        }
        
        public static string DeleteAccountForbidden_Title {
            get {
                return ResourceManager.GetString("DeleteAccountForbidden_Title", resourceCulture);
            }
        }
        
        public static string DeleteAccountLoading_Title {
            get {
                return ResourceManager.GetString("DeleteAccountLoading_Title", resourceCulture);
            }
        }
        
        public static string DeleteArticle_CompletedMessage {
            get {
                return ResourceManager.GetString("DeleteArticle_CompletedMessage", resourceCulture);
            }
        }
        
        public static string DeleteArticle_CompletedTitle {
            get {
                return ResourceManager.GetString("DeleteArticle_CompletedTitle", resourceCulture);
            }
        }
        
        public static string DeleteArticle_Message {
            get {
                return ResourceManager.GetString("DeleteArticle_Message", resourceCulture);
            }
        }
        
        public static string DeleteArticle_Title {
            get {
                return ResourceManager.GetString("DeleteArticle_Title", resourceCulture);
            }
        }
        
        public static string DisconnectHeader_AlreadyClient {
            get {
                return ResourceManager.GetString("DisconnectHeader_AlreadyClient", resourceCulture);
            }
        }
        
        public static string DisconnectHeader_Connected {
            get {
                return ResourceManager.GetString("DisconnectHeader_Connected", resourceCulture);
            }
        }
        
        public static string DisconnectHeader_ConnectedFormat {
            get {
                return ResourceManager.GetString("DisconnectHeader_ConnectedFormat", resourceCulture);
            }
        }
        
        public static string DisconnectHeader_Connection {
            get {
                return ResourceManager.GetString("DisconnectHeader_Connection", resourceCulture);
            }
        }
        
        public static string Dog_BreedMixFormat {
            get {
                return ResourceManager.GetString("Dog_BreedMixFormat", resourceCulture);
            }
        }
        
        public static string Dog_Breeds {
            get {
                return ResourceManager.GetString("Dog_Breeds", resourceCulture);
            }
        }
        
        public static string Dog_Comments {
            get {
                return ResourceManager.GetString("Dog_Comments", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Dog_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Dog_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("Dog_ConfirmDisableMessage", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmDisableTitle {
            get {
                return ResourceManager.GetString("Dog_ConfirmDisableTitle", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmEnableMessage {
            get {
                return ResourceManager.GetString("Dog_ConfirmEnableMessage", resourceCulture);
            }
        }
        
        public static string Dog_ConfirmEnableTitle {
            get {
                return ResourceManager.GetString("Dog_ConfirmEnableTitle", resourceCulture);
            }
        }
        
        public static string Dog_CurrentLevel {
            get {
                return ResourceManager.GetString("Dog_CurrentLevel", resourceCulture);
            }
        }
        
        public static string Dog_DisabledMessage {
            get {
                return ResourceManager.GetString("Dog_DisabledMessage", resourceCulture);
            }
        }
        
        public static string Dog_DisplayMoreFields {
            get {
                return ResourceManager.GetString("Dog_DisplayMoreFields", resourceCulture);
            }
        }
        
        public static string Dog_Gender {
            get {
                return ResourceManager.GetString("Dog_Gender", resourceCulture);
            }
        }
        
        public static string Dog_Intact {
            get {
                return ResourceManager.GetString("Dog_Intact", resourceCulture);
            }
        }
        
        public static string Dog_LastReservations {
            get {
                return ResourceManager.GetString("Dog_LastReservations", resourceCulture);
            }
        }
        
        public static string Dog_LastReservations_EmptyState {
            get {
                return ResourceManager.GetString("Dog_LastReservations_EmptyState", resourceCulture);
            }
        }
        
        public static string Dog_Neutered {
            get {
                return ResourceManager.GetString("Dog_Neutered", resourceCulture);
            }
        }
        
        public static string Dog_NotableBehaviors {
            get {
                return ResourceManager.GetString("Dog_NotableBehaviors", resourceCulture);
            }
        }
        
        public static string Dog_Separator_Administration {
            get {
                return ResourceManager.GetString("Dog_Separator_Administration", resourceCulture);
            }
        }
        
        public static string Dog_Separator_Behaviors {
            get {
                return ResourceManager.GetString("Dog_Separator_Behaviors", resourceCulture);
            }
        }
        
        public static string Dog_Separator_Client {
            get {
                return ResourceManager.GetString("Dog_Separator_Client", resourceCulture);
            }
        }
        
        public static string Dog_Separator_GeneralComment {
            get {
                return ResourceManager.GetString("Dog_Separator_GeneralComment", resourceCulture);
            }
        }
        
        public static string Dog_Separator_Levels {
            get {
                return ResourceManager.GetString("Dog_Separator_Levels", resourceCulture);
            }
        }
        
        public static string Dog_Separator_Reservations {
            get {
                return ResourceManager.GetString("Dog_Separator_Reservations", resourceCulture);
            }
        }
        
        public static string Dog_ShowLevelHistoryButtonText {
            get {
                return ResourceManager.GetString("Dog_ShowLevelHistoryButtonText", resourceCulture);
            }
        }
        
        public static string Dog_ShowReservationHistoryButtonText {
            get {
                return ResourceManager.GetString("Dog_ShowReservationHistoryButtonText", resourceCulture);
            }
        }
        
        public static string Dog_Title {
            get {
                return ResourceManager.GetString("Dog_Title", resourceCulture);
            }
        }
        
        public static string DogLevel_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("DogLevel_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string DogLevel_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("DogLevel_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Dogs_ArchiveSelection {
            get {
                return ResourceManager.GetString("Dogs_ArchiveSelection", resourceCulture);
            }
        }
        
        public static string Dogs_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("Dogs_ConfirmDisableMessage", resourceCulture);
            }
        }
        
        public static string Dogs_ConfirmDisableTitleFormat {
            get {
                return ResourceManager.GetString("Dogs_ConfirmDisableTitleFormat", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyFiltered_ButtonClearFilterText {
            get {
                return ResourceManager.GetString("Dogs_EmptyFiltered_ButtonClearFilterText", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyFiltered_ButtonCreateText {
            get {
                return ResourceManager.GetString("Dogs_EmptyFiltered_ButtonCreateText", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyFiltered_Suggestion1 {
            get {
                return ResourceManager.GetString("Dogs_EmptyFiltered_Suggestion1", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyFiltered_Suggestion2 {
            get {
                return ResourceManager.GetString("Dogs_EmptyFiltered_Suggestion2", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyFiltered_Title {
            get {
                return ResourceManager.GetString("Dogs_EmptyFiltered_Title", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyState_ButtonCreateText {
            get {
                return ResourceManager.GetString("Dogs_EmptyState_ButtonCreateText", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyState_Suggestion1 {
            get {
                return ResourceManager.GetString("Dogs_EmptyState_Suggestion1", resourceCulture);
            }
        }
        
        public static string Dogs_EmptyState_Title {
            get {
                return ResourceManager.GetString("Dogs_EmptyState_Title", resourceCulture);
            }
        }
        
        public static string Dogs_Header_CountFormat_Plural {
            get {
                return ResourceManager.GetString("Dogs_Header_CountFormat_Plural", resourceCulture);
            }
        }
        
        public static string Dogs_Header_CountFormat_Singular {
            get {
                return ResourceManager.GetString("Dogs_Header_CountFormat_Singular", resourceCulture);
            }
        }
        
        public static string Dogs_NoDogsToDisableMessage {
            get {
                return ResourceManager.GetString("Dogs_NoDogsToDisableMessage", resourceCulture);
            }
        }
        
        public static string Dogs_NoDogsToDisableTitle {
            get {
                return ResourceManager.GetString("Dogs_NoDogsToDisableTitle", resourceCulture);
            }
        }
        
        public static string Dogs_SearchPlaceholder {
            get {
                return ResourceManager.GetString("Dogs_SearchPlaceholder", resourceCulture);
            }
        }
        
        public static string EditAppointment_AddActivity {
            get {
                return ResourceManager.GetString("EditAppointment_AddActivity", resourceCulture);
            }
        }
        
        public static string EditAppointment_AnyLevel {
            get {
                return ResourceManager.GetString("EditAppointment_AnyLevel", resourceCulture);
            }
        }
        
        public static string EditAppointment_AtLeastOneActivityIsRequired {
            get {
                return ResourceManager.GetString("EditAppointment_AtLeastOneActivityIsRequired", resourceCulture);
            }
        }
        
        public static string EditAppointment_AtLeastOneActivityShouldBeChecked {
            get {
                return ResourceManager.GetString("EditAppointment_AtLeastOneActivityShouldBeChecked", resourceCulture);
            }
        }
        
        public static string EditAppointment_AtLeastOnePaymentModeShouldBeChecked {
            get {
                return ResourceManager.GetString("EditAppointment_AtLeastOnePaymentModeShouldBeChecked", resourceCulture);
            }
        }
        
        public static string EditAppointment_BannerDescription {
            get {
                return ResourceManager.GetString("EditAppointment_BannerDescription", resourceCulture);
            }
        }
        
        public static string EditAppointment_BannerTitle {
            get {
                return ResourceManager.GetString("EditAppointment_BannerTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_CannotModifyIsDogRequiredReason {
            get {
                return ResourceManager.GetString("EditAppointment_CannotModifyIsDogRequiredReason", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_BlockingText {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_BlockingText", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_BlockingTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_BlockingTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_ClosingText {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_ClosingText", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_ClosingTitle {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_ClosingTitle", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_DescriptionFormat {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_DescriptionFormat", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCount_NoLimit {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCount_NoLimit", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCountFormat_Plural {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCountFormat_Plural", resourceCulture);
            }
        }
        
        public static string EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCountFormat_Singular {
            get {
                return ResourceManager.GetString("EditAppointment_Condition_IsOutOfQuotaReservationCountPerPerson_QuotaReservationCountFormat" +
                        "_Singular", resourceCulture);
            }
        }
    }
}
