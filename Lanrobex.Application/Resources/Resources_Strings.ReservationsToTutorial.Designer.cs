namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string Reservations_ErrorLinkExpired {
            get {
                return ResourceManager.GetString("Reservations_ErrorLinkExpired", resourceCulture);
            }
        }
        
        public static string Reservations_ErrorLinkInvalid {
            get {
                return ResourceManager.GetString("Reservations_ErrorLinkInvalid", resourceCulture);
            }
        }
        
        public static string Reservations_Full {
            get {
                return ResourceManager.GetString("Reservations_Full", resourceCulture);
            }
        }
        
        public static string Reservations_Locked {
            get {
                return ResourceManager.GetString("Reservations_Locked", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_ExpirationFormat {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_ExpirationFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_MyMemberships {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_MyMemberships", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_MyMembershipsCount {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_MyMembershipsCount", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_MyReservations {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_MyReservations", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_MyReservationsCount {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_MyReservationsCount", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_RemainingUnitCountFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_RemainingUnitCountFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_RemainingUnitCountFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_RemainingUnitCountFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_Suspended {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_Suspended", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_Title_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_Title_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_Title_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_Title_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyMemberships_UnlimitedActivity {
            get {
                return ResourceManager.GetString("Reservations_MyMemberships_UnlimitedActivity", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_MyNotes {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_MyNotes", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_Note_Alt {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_Note_Alt", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_Note_DateFormat {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_Note_DateFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_ReplyToSMSFormat {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_ReplyToSMSFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_Title {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_Title", resourceCulture);
            }
        }
        
        public static string Reservations_MyNotes_UnreadNotes {
            get {
                return ResourceManager.GetString("Reservations_MyNotes_UnreadNotes", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_AllWeeksLabel {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_AllWeeksLabel", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_AppointmentImageText {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_AppointmentImageText", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_AtHourFormat {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_AtHourFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_ChangeDog {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_ChangeDog", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_DeducedFromMembershipFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_DeducedFromMembershipFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_DeducedFromMembershipFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_DeducedFromMembershipFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_DetailTitle {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_DetailTitle", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_IncludedInMembership {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_IncludedInMembership", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_IncludedInMembershipFormat {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_IncludedInMembershipFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_UnitFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_UnitFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Cost_UnitFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Cost_UnitFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Dog {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Dog", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_EmptyStateTitle {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_EmptyStateTitle", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Levels {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Levels", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Levels_AnyLevel {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Levels_AnyLevel", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Location {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Location", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_LocationViewDialog_Title {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_LocationViewDialog_Title", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_MakeReservationButtonText_Normal {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_MakeReservationButtonText_Normal", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_MakeReservationButtonText_WithCostFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_MakeReservationButtonText_WithCostFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_MakeReservationButtonText_WithCostFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_MakeReservationButtonText_WithCostFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Message_Title {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Message_Title", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_NoEventAvailable {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_NoEventAvailable", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_NoRemainingReservation {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_NoRemainingReservation", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_NotReservableButtonText_Full {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_NotReservableButtonText_Full", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_NotReservableButtonText_Normal {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_NotReservableButtonText_Normal", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_RemainingReservationCountFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_RemainingReservationCountFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_RemainingReservationCountFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_RemainingReservationCountFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_SelectedDogFormat {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_SelectedDogFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_Title {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_Title", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_ViewCourses {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_ViewCourses", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_WeekDescription {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_WeekDescription", resourceCulture);
            }
        }
        
        public static string Reservations_MyPlanning_WeekLabelFormat {
            get {
                return ResourceManager.GetString("Reservations_MyPlanning_WeekLabelFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservation_LocationViewDialog_Title {
            get {
                return ResourceManager.GetString("Reservations_MyReservation_LocationViewDialog_Title", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_AtHourFormat {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_AtHourFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_Cancel_ButtonText {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_Cancel_ButtonText", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_CancelMessageFormat {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_CancelMessageFormat", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_CancelTitle {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_CancelTitle", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_Dog {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_Dog", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_Individual {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_Individual", resourceCulture);
            }
        }
        
        public static string Reservations_MyReservations_Location {
            get {
                return ResourceManager.GetString("Reservations_MyReservations_Location", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectCompleted_FailedMessage {
            get {
                return ResourceManager.GetString("Reservations_ProspectCompleted_FailedMessage", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectCompleted_FailedTitle {
            get {
                return ResourceManager.GetString("Reservations_ProspectCompleted_FailedTitle", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectCompleted_SuccessMessage {
            get {
                return ResourceManager.GetString("Reservations_ProspectCompleted_SuccessMessage", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectCompleted_SuccessTitle {
            get {
                return ResourceManager.GetString("Reservations_ProspectCompleted_SuccessTitle", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectForm_DogRequiredDescription {
            get {
                return ResourceManager.GetString("Reservations_ProspectForm_DogRequiredDescription", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectForm_Title {
            get {
                return ResourceManager.GetString("Reservations_ProspectForm_Title", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectPending_ButtonBackText {
            get {
                return ResourceManager.GetString("Reservations_ProspectPending_ButtonBackText", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectPending_Message {
            get {
                return ResourceManager.GetString("Reservations_ProspectPending_Message", resourceCulture);
            }
        }
        
        public static string Reservations_ProspectPending_Title {
            get {
                return ResourceManager.GetString("Reservations_ProspectPending_Title", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_ConfirmReservation {
            get {
                return ResourceManager.GetString("Reservations_Summary_ConfirmReservation", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_MakeReservationButtonText_Normal {
            get {
                return ResourceManager.GetString("Reservations_Summary_MakeReservationButtonText_Normal", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_MakeReservationButtonText_WithCostFormat_Plural {
            get {
                return ResourceManager.GetString("Reservations_Summary_MakeReservationButtonText_WithCostFormat_Plural", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_MakeReservationButtonText_WithCostFormat_Singular {
            get {
                return ResourceManager.GetString("Reservations_Summary_MakeReservationButtonText_WithCostFormat_Singular", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_PaymentModeCondition_AcceptFormat {
            get {
                return ResourceManager.GetString("Reservations_Summary_PaymentModeCondition_AcceptFormat", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_PaymentModeCondition_DefaultOrganisationName {
            get {
                return ResourceManager.GetString("Reservations_Summary_PaymentModeCondition_DefaultOrganisationName", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_PaymentModeCondition_FooterFormat {
            get {
                return ResourceManager.GetString("Reservations_Summary_PaymentModeCondition_FooterFormat", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_PaymentModeCondition_Title {
            get {
                return ResourceManager.GetString("Reservations_Summary_PaymentModeCondition_Title", resourceCulture);
            }
        }
        
        public static string Reservations_Summary_PaymentModeCondition_TitleDefault {
            get {
                return ResourceManager.GetString("Reservations_Summary_PaymentModeCondition_TitleDefault", resourceCulture);
            }
        }
        
        public static string ResetPassword_GoToConnection {
            get {
                return ResourceManager.GetString("ResetPassword_GoToConnection", resourceCulture);
            }
        }
        
        public static string ResetPassword_GoToHome {
            get {
                return ResourceManager.GetString("ResetPassword_GoToHome", resourceCulture);
            }
        }
        
        public static string ResetPassword_PlaceholderConfirmPassword {
            get {
                return ResourceManager.GetString("ResetPassword_PlaceholderConfirmPassword", resourceCulture);
            }
        }
        
        public static string ResetPassword_PlaceholderPassword {
            get {
                return ResourceManager.GetString("ResetPassword_PlaceholderPassword", resourceCulture);
            }
        }
        
        public static string ResetPassword_Reset {
            get {
                return ResourceManager.GetString("ResetPassword_Reset", resourceCulture);
            }
        }
        
        public static string ResetPassword_SuccessMessage {
            get {
                return ResourceManager.GetString("ResetPassword_SuccessMessage", resourceCulture);
            }
        }
        
        public static string ResetPassword_Title {
            get {
                return ResourceManager.GetString("ResetPassword_Title", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_GoToConnection {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_GoToConnection", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_GoToHome {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_GoToHome", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_PlaceholderConfirmPassword {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_PlaceholderConfirmPassword", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_PlaceholderPassword {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_PlaceholderPassword", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_Reset {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_Reset", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_SuccessMessage {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_SuccessMessage", resourceCulture);
            }
        }
        
        public static string ResetPasswordOrganisation_Title {
            get {
                return ResourceManager.GetString("ResetPasswordOrganisation_Title", resourceCulture);
            }
        }
        
        public static string Role_Administrator {
            get {
                return ResourceManager.GetString("Role_Administrator", resourceCulture);
            }
        }
        
        public static string Role_Client {
            get {
                return ResourceManager.GetString("Role_Client", resourceCulture);
            }
        }
        
        public static string Role_Trainer {
            get {
                return ResourceManager.GetString("Role_Trainer", resourceCulture);
            }
        }
        
        public static string SelectClient_Error_PleaseSelectAClient {
            get {
                return ResourceManager.GetString("SelectClient_Error_PleaseSelectAClient", resourceCulture);
            }
        }
        
        public static string SelectDog_Title {
            get {
                return ResourceManager.GetString("SelectDog_Title", resourceCulture);
            }
        }
        
        public static string Settings_ActivityDescription {
            get {
                return ResourceManager.GetString("Settings_ActivityDescription", resourceCulture);
            }
        }
        
        public static string Settings_ActivityTitle {
            get {
                return ResourceManager.GetString("Settings_ActivityTitle", resourceCulture);
            }
        }
        
        public static string Settings_LevelDescription {
            get {
                return ResourceManager.GetString("Settings_LevelDescription", resourceCulture);
            }
        }
        
        public static string Settings_LevelTitle {
            get {
                return ResourceManager.GetString("Settings_LevelTitle", resourceCulture);
            }
        }
        
        public static string Settings_LocationDescription {
            get {
                return ResourceManager.GetString("Settings_LocationDescription", resourceCulture);
            }
        }
        
        public static string Settings_LocationTitle {
            get {
                return ResourceManager.GetString("Settings_LocationTitle", resourceCulture);
            }
        }
        
        public static string Settings_MyDataDescription {
            get {
                return ResourceManager.GetString("Settings_MyDataDescription", resourceCulture);
            }
        }
        
        public static string Settings_MyDataTitle {
            get {
                return ResourceManager.GetString("Settings_MyDataTitle", resourceCulture);
            }
        }
        
        public static string Settings_OfferDescription {
            get {
                return ResourceManager.GetString("Settings_OfferDescription", resourceCulture);
            }
        }
        
        public static string Settings_OfferTitle {
            get {
                return ResourceManager.GetString("Settings_OfferTitle", resourceCulture);
            }
        }
        
        public static string Settings_OrganisationDescription {
            get {
                return ResourceManager.GetString("Settings_OrganisationDescription", resourceCulture);
            }
        }
        
        public static string Settings_OrganisationTitle {
            get {
                return ResourceManager.GetString("Settings_OrganisationTitle", resourceCulture);
            }
        }
        
        public static string Settings_PaymentModeDescription {
            get {
                return ResourceManager.GetString("Settings_PaymentModeDescription", resourceCulture);
            }
        }
        
        public static string Settings_PaymentModeTitle {
            get {
                return ResourceManager.GetString("Settings_PaymentModeTitle", resourceCulture);
            }
        }
        
        public static string Settings_PlanningDescription {
            get {
                return ResourceManager.GetString("Settings_PlanningDescription", resourceCulture);
            }
        }
        
        public static string Settings_PlanningTitle {
            get {
                return ResourceManager.GetString("Settings_PlanningTitle", resourceCulture);
            }
        }
        
        public static string Settings_ReservationDescription {
            get {
                return ResourceManager.GetString("Settings_ReservationDescription", resourceCulture);
            }
        }
        
        public static string Settings_ReservationTitle {
            get {
                return ResourceManager.GetString("Settings_ReservationTitle", resourceCulture);
            }
        }
        
        public static string Settings_Title {
            get {
                return ResourceManager.GetString("Settings_Title", resourceCulture);
            }
        }
        
        public static string ShoppingItem_CustomizeButtonText {
            get {
                return ResourceManager.GetString("ShoppingItem_CustomizeButtonText", resourceCulture);
            }
        }
        
        public static string ShoppingItem_Description_Tailored {
            get {
                return ResourceManager.GetString("ShoppingItem_Description_Tailored", resourceCulture);
            }
        }
        
        public static string ShoppingItem_Error_CustomizationRequired {
            get {
                return ResourceManager.GetString("ShoppingItem_Error_CustomizationRequired", resourceCulture);
            }
        }
        
        public static string ShoppingItem_Name_Tailored {
            get {
                return ResourceManager.GetString("ShoppingItem_Name_Tailored", resourceCulture);
            }
        }
        
        public static string ShoppingList_NoSelection {
            get {
                return ResourceManager.GetString("ShoppingList_NoSelection", resourceCulture);
            }
        }
        
        public static string ShoppingList_SubTitle {
            get {
                return ResourceManager.GetString("ShoppingList_SubTitle", resourceCulture);
            }
        }
        
        public static string ShoppingList_Title {
            get {
                return ResourceManager.GetString("ShoppingList_Title", resourceCulture);
            }
        }
        
        public static string SubPeriodicityMonth_FirstOfMonth {
            get {
                return ResourceManager.GetString("SubPeriodicityMonth_FirstOfMonth", resourceCulture);
            }
        }
        
        public static string SubPeriodicityMonth_LastOfMonth {
            get {
                return ResourceManager.GetString("SubPeriodicityMonth_LastOfMonth", resourceCulture);
            }
        }
        
        public static string SubPeriodicityMonth_XOfMonth {
            get {
                return ResourceManager.GetString("SubPeriodicityMonth_XOfMonth", resourceCulture);
            }
        }
        
        public static string SubscriptionLevel_Pro {
            get {
                return ResourceManager.GetString("SubscriptionLevel_Pro", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_Active {
            get {
                return ResourceManager.GetString("SubscriptionStatus_Active", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_Canceled {
            get {
                return ResourceManager.GetString("SubscriptionStatus_Canceled", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_Incomplete {
            get {
                return ResourceManager.GetString("SubscriptionStatus_Incomplete", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_IncompleteExpired {
            get {
                return ResourceManager.GetString("SubscriptionStatus_IncompleteExpired", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_PastDue {
            get {
                return ResourceManager.GetString("SubscriptionStatus_PastDue", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_Trialing {
            get {
                return ResourceManager.GetString("SubscriptionStatus_Trialing", resourceCulture);
            }
        }
        
        public static string SubscriptionStatus_Unpaid {
            get {
                return ResourceManager.GetString("SubscriptionStatus_Unpaid", resourceCulture);
            }
        }
        
        public static string Sync_AlreadyRunning {
            get {
                return ResourceManager.GetString("Sync_AlreadyRunning", resourceCulture);
            }
        }
        
        public static string Sync_ApplyingData {
            get {
                return ResourceManager.GetString("Sync_ApplyingData", resourceCulture);
            }
        }
        
        public static string Sync_Completed {
            get {
                return ResourceManager.GetString("Sync_Completed", resourceCulture);
            }
        }
        
        public static string Sync_ErrorTitle {
            get {
                return ResourceManager.GetString("Sync_ErrorTitle", resourceCulture);
            }
        }
        
        public static string Sync_SendingData {
            get {
                return ResourceManager.GetString("Sync_SendingData", resourceCulture);
            }
        }
        
        public static string Sync_Started {
            get {
                return ResourceManager.GetString("Sync_Started", resourceCulture);
            }
        }
        
        public static string SyncBar_Error_Message {
            get {
                return ResourceManager.GetString("SyncBar_Error_Message", resourceCulture);
            }
        }
        
        public static string SyncBar_Error_Title {
            get {
                return ResourceManager.GetString("SyncBar_Error_Title", resourceCulture);
            }
        }
        
        public static string SyncBar_HasPendingChanges_SyncValid_Message {
            get {
                return ResourceManager.GetString("SyncBar_HasPendingChanges_SyncValid_Message", resourceCulture);
            }
        }
        
        public static string SyncBar_HasPendingChanges_SyncValid_Title {
            get {
                return ResourceManager.GetString("SyncBar_HasPendingChanges_SyncValid_Title", resourceCulture);
            }
        }
        
        public static string SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Message {
            get {
                return ResourceManager.GetString("SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Message", resourceCulture);
            }
        }
        
        public static string SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Title {
            get {
                return ResourceManager.GetString("SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Title", resourceCulture);
            }
        }
        
        public static string SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Message {
            get {
                return ResourceManager.GetString("SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Message", resourceCulture);
            }
        }
        
        public static string SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Title {
            get {
                return ResourceManager.GetString("SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Title", resourceCulture);
            }
        }
        
        public static string SyncBar_Synchronizing_Message {
            get {
                return ResourceManager.GetString("SyncBar_Synchronizing_Message", resourceCulture);
            }
        }
        
        public static string SyncBar_Synchronizing_Title {
            get {
                return ResourceManager.GetString("SyncBar_Synchronizing_Title", resourceCulture);
            }
        }
        
        public static string SyncCard_Error_Message {
            get {
                return ResourceManager.GetString("SyncCard_Error_Message", resourceCulture);
            }
        }
        
        public static string SyncCard_Error_Title {
            get {
                return ResourceManager.GetString("SyncCard_Error_Title", resourceCulture);
            }
        }
        
        public static string SyncCard_HasPendingChanges_Message {
            get {
                return ResourceManager.GetString("SyncCard_HasPendingChanges_Message", resourceCulture);
            }
        }
        
        public static string SyncCard_HasPendingChanges_Title {
            get {
                return ResourceManager.GetString("SyncCard_HasPendingChanges_Title", resourceCulture);
            }
        }
        
        public static string SyncCard_NoPendingChanges_Message {
            get {
                return ResourceManager.GetString("SyncCard_NoPendingChanges_Message", resourceCulture);
            }
        }
        
        public static string SyncCard_NoPendingChanges_Title {
            get {
                return ResourceManager.GetString("SyncCard_NoPendingChanges_Title", resourceCulture);
            }
        }
        
        public static string SyncCard_SynchronizeButtonText {
            get {
                return ResourceManager.GetString("SyncCard_SynchronizeButtonText", resourceCulture);
            }
        }
        
        public static string SyncCard_Synchronizing_Message {
            get {
                return ResourceManager.GetString("SyncCard_Synchronizing_Message", resourceCulture);
            }
        }
        
        public static string SyncCard_Synchronizing_Title {
            get {
                return ResourceManager.GetString("SyncCard_Synchronizing_Title", resourceCulture);
            }
        }
        
        public static string SyncRequiredPopup_ButtonTextLogout {
            get {
                return ResourceManager.GetString("SyncRequiredPopup_ButtonTextLogout", resourceCulture);
            }
        }
        
        public static string SyncRequiredPopup_ButtonTextSync {
            get {
                return ResourceManager.GetString("SyncRequiredPopup_ButtonTextSync", resourceCulture);
            }
        }
        
        public static string SyncRequiredPopup_Message {
            get {
                return ResourceManager.GetString("SyncRequiredPopup_Message", resourceCulture);
            }
        }
        
        public static string SyncRequiredPopup_Title {
            get {
                return ResourceManager.GetString("SyncRequiredPopup_Title", resourceCulture);
            }
        }
        
        public static string Terms_Description {
            get {
                return ResourceManager.GetString("Terms_Description", resourceCulture);
            }
        }
        
        public static string Terms_Title {
            get {
                return ResourceManager.GetString("Terms_Title", resourceCulture);
            }
        }
        
        public static string TermsDate {
            get {
                return ResourceManager.GetString("TermsDate", resourceCulture);
            }
        }
        
        public static string Tutorial_Clients_CreateClientMessageFormat {
            get {
                return ResourceManager.GetString("Tutorial_Clients_CreateClientMessageFormat", resourceCulture);
            }
        }
        
        public static string Tutorial_Clients_CreateClientTitle {
            get {
                return ResourceManager.GetString("Tutorial_Clients_CreateClientTitle", resourceCulture);
            }
        }
        
        public static string Tutorial_Clients_MembershipMessage {
            get {
                return ResourceManager.GetString("Tutorial_Clients_MembershipMessage", resourceCulture);
            }
        }
        
        public static string Tutorial_Clients_MembershipTitle {
            get {
                return ResourceManager.GetString("Tutorial_Clients_MembershipTitle", resourceCulture);
            }
        }
        
        public static string Tutorial_Clients_Title {
            get {
                return ResourceManager.GetString("Tutorial_Clients_Title", resourceCulture);
            }
        }
        
        public static string Tutorial_DescriptionFormat {
            get {
                return ResourceManager.GetString("Tutorial_DescriptionFormat", resourceCulture);
            }
        }
        
        public static string Tutorial_Other_MessagePart1Format {
            get {
                return ResourceManager.GetString("Tutorial_Other_MessagePart1Format", resourceCulture);
            }
        }
        
        public static string Tutorial_Other_MessagePart2Bold {
            get {
                return ResourceManager.GetString("Tutorial_Other_MessagePart2Bold", resourceCulture);
            }
        }
        
        public static string Tutorial_Other_MessagePart3Format {
            get {
                return ResourceManager.GetString("Tutorial_Other_MessagePart3Format", resourceCulture);
            }
        }
        
        public static string Tutorial_Other_Title {
            get {
                return ResourceManager.GetString("Tutorial_Other_Title", resourceCulture);
            }
        }
        
        public static string Tutorial_Planning_GroupAppointmentMessageFormat {
            get {
                return ResourceManager.GetString("Tutorial_Planning_GroupAppointmentMessageFormat", resourceCulture);
            }
        }
        
        public static string Tutorial_Planning_GroupAppointmentTitle {
            get {
                return ResourceManager.GetString("Tutorial_Planning_GroupAppointmentTitle", resourceCulture);
            }
        }
        
        public static string Tutorial_Planning_IndividualAppointmentMessageFormat {
            get {
                return ResourceManager.GetString("Tutorial_Planning_IndividualAppointmentMessageFormat", resourceCulture);
            }
        }
    }
}
