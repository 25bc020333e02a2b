namespace Lanrobex.Application.Resources {
    public partial class Resources_Strings {
        
        public static string Landing_DevicesMobile {
            get {
                return ResourceManager.GetString("Landing_DevicesMobile", resourceCulture);
            }
        }
        
        public static string Landing_Features_Activity_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Activity_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Activity_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Activity_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Activity_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Activity_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Availability_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Availability_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument3_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument3_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Argument3_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Argument3_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Clients_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Clients_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Commercial_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Commercial_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument3_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument3_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Argument3_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Argument3_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Dashboard_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Dashboard_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Argument3_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Argument3_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Argument3_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Argument3_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Reservations_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Reservations_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument3_Message {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument3_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument3_Title {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument3_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument4_Message {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument4_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Argument4_Title {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Argument4_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_WhatIs_Title {
            get {
                return ResourceManager.GetString("Landing_Features_WhatIs_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument1_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument1_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument1_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument1_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument2_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument2_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument2_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument2_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument3_Message {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument3_Message", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Argument3_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Argument3_Title", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_ImageDescription {
            get {
                return ResourceManager.GetString("Landing_Features_Why_ImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_Features_Why_Title {
            get {
                return ResourceManager.GetString("Landing_Features_Why_Title", resourceCulture);
            }
        }
        
        public static string Landing_FeaturesBody {
            get {
                return ResourceManager.GetString("Landing_FeaturesBody", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_ButtonText {
            get {
                return ResourceManager.GetString("Landing_GetStarted_ButtonText", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepDownload_Description_Android {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepDownload_Description_Android", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepDownload_Description_iOS {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepDownload_Description_iOS", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepDownload_SubTitle_QrCode {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepDownload_SubTitle_QrCode", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepDownload_SubTitle_Store {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepDownload_SubTitle_Store", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepDownload_Title {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepDownload_Title", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepLaunchApp_SubTitle {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepLaunchApp_SubTitle", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_StepLaunchApp_Title {
            get {
                return ResourceManager.GetString("Landing_GetStarted_StepLaunchApp_Title", resourceCulture);
            }
        }
        
        public static string Landing_GetStarted_Title {
            get {
                return ResourceManager.GetString("Landing_GetStarted_Title", resourceCulture);
            }
        }
        
        public static string Landing_GoToFeatures {
            get {
                return ResourceManager.GetString("Landing_GoToFeatures", resourceCulture);
            }
        }
        
        public static string Landing_HeroBody {
            get {
                return ResourceManager.GetString("Landing_HeroBody", resourceCulture);
            }
        }
        
        public static string Landing_HeroFooter {
            get {
                return ResourceManager.GetString("Landing_HeroFooter", resourceCulture);
            }
        }
        
        public static string Landing_HeroGetStartedButtonText {
            get {
                return ResourceManager.GetString("Landing_HeroGetStartedButtonText", resourceCulture);
            }
        }
        
        public static string Landing_HeroSideImageDescription {
            get {
                return ResourceManager.GetString("Landing_HeroSideImageDescription", resourceCulture);
            }
        }
        
        public static string Landing_HeroTitleEnd {
            get {
                return ResourceManager.GetString("Landing_HeroTitleEnd", resourceCulture);
            }
        }
        
        public static string Landing_HeroTitleMiddle {
            get {
                return ResourceManager.GetString("Landing_HeroTitleMiddle", resourceCulture);
            }
        }
        
        public static string Landing_HeroTitleStart {
            get {
                return ResourceManager.GetString("Landing_HeroTitleStart", resourceCulture);
            }
        }
        
        public static string Landing_HeroViewVideoButtonText {
            get {
                return ResourceManager.GetString("Landing_HeroViewVideoButtonText", resourceCulture);
            }
        }
        
        public static string Landing_LogoDescription {
            get {
                return ResourceManager.GetString("Landing_LogoDescription", resourceCulture);
            }
        }
        
        public static string Landing_More_Subtitle_Format {
            get {
                return ResourceManager.GetString("Landing_More_Subtitle_Format", resourceCulture);
            }
        }
        
        public static string Landing_More_Title {
            get {
                return ResourceManager.GetString("Landing_More_Title", resourceCulture);
            }
        }
        
        public static string Landing_More_ViewButtonText {
            get {
                return ResourceManager.GetString("Landing_More_ViewButtonText", resourceCulture);
            }
        }
        
        public static string Landing_SeparatorImageDescription {
            get {
                return ResourceManager.GetString("Landing_SeparatorImageDescription", resourceCulture);
            }
        }
        
        public static string LegalNotice_Description {
            get {
                return ResourceManager.GetString("LegalNotice_Description", resourceCulture);
            }
        }
        
        public static string LegalNotice_Title {
            get {
                return ResourceManager.GetString("LegalNotice_Title", resourceCulture);
            }
        }
        
        public static string LegalNoticeDate {
            get {
                return ResourceManager.GetString("LegalNoticeDate", resourceCulture);
            }
        }
        
        public static string Level_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Level_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Level_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Level_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Level_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("Level_ConfirmDisableMessage", resourceCulture);
            }
        }
        
        public static string Level_ConfirmDisableTitle {
            get {
                return ResourceManager.GetString("Level_ConfirmDisableTitle", resourceCulture);
            }
        }
        
        public static string Level_ConfirmEnableMessage {
            get {
                return ResourceManager.GetString("Level_ConfirmEnableMessage", resourceCulture);
            }
        }
        
        public static string Level_ConfirmEnableTitle {
            get {
                return ResourceManager.GetString("Level_ConfirmEnableTitle", resourceCulture);
            }
        }
        
        public static string Level_DisabledMessage {
            get {
                return ResourceManager.GetString("Level_DisabledMessage", resourceCulture);
            }
        }
        
        public static string Level_ForbiddenDeleteMessage {
            get {
                return ResourceManager.GetString("Level_ForbiddenDeleteMessage", resourceCulture);
            }
        }
        
        public static string Level_IsDefaultAdultFormat {
            get {
                return ResourceManager.GetString("Level_IsDefaultAdultFormat", resourceCulture);
            }
        }
        
        public static string Level_IsDefaultPuppyFormat {
            get {
                return ResourceManager.GetString("Level_IsDefaultPuppyFormat", resourceCulture);
            }
        }
        
        public static string Level_Message_ImpossibleToArchiveLastLevel {
            get {
                return ResourceManager.GetString("Level_Message_ImpossibleToArchiveLastLevel", resourceCulture);
            }
        }
        
        public static string Level_Message_ImpossibleToDeleteLastLevel {
            get {
                return ResourceManager.GetString("Level_Message_ImpossibleToDeleteLastLevel", resourceCulture);
            }
        }
        
        public static string Level_Name {
            get {
                return ResourceManager.GetString("Level_Name", resourceCulture);
            }
        }
        
        public static string Level_Name_Placeholder {
            get {
                return ResourceManager.GetString("Level_Name_Placeholder", resourceCulture);
            }
        }
        
        public static string Level_Rank {
            get {
                return ResourceManager.GetString("Level_Rank", resourceCulture);
            }
        }
        
        public static string Level_RankTooltip {
            get {
                return ResourceManager.GetString("Level_RankTooltip", resourceCulture);
            }
        }
        
        public static string Level_SelectImageTitle {
            get {
                return ResourceManager.GetString("Level_SelectImageTitle", resourceCulture);
            }
        }
        
        public static string Level_Title_Create {
            get {
                return ResourceManager.GetString("Level_Title_Create", resourceCulture);
            }
        }
        
        public static string Level_Title_Update {
            get {
                return ResourceManager.GetString("Level_Title_Update", resourceCulture);
            }
        }
        
        public static string LevelList_DefaultAdultAndPuppyDescription {
            get {
                return ResourceManager.GetString("LevelList_DefaultAdultAndPuppyDescription", resourceCulture);
            }
        }
        
        public static string LevelList_DefaultAdultDescription {
            get {
                return ResourceManager.GetString("LevelList_DefaultAdultDescription", resourceCulture);
            }
        }
        
        public static string LevelList_DefaultPuppyDescription {
            get {
                return ResourceManager.GetString("LevelList_DefaultPuppyDescription", resourceCulture);
            }
        }
        
        public static string LevelList_Title {
            get {
                return ResourceManager.GetString("LevelList_Title", resourceCulture);
            }
        }
        
        public static string LevelList_UsageDescriptionFormat {
            get {
                return ResourceManager.GetString("LevelList_UsageDescriptionFormat", resourceCulture);
            }
        }
        
        public static string LevelList_UsageDescriptionNotUsed {
            get {
                return ResourceManager.GetString("LevelList_UsageDescriptionNotUsed", resourceCulture);
            }
        }
        
        public static string Location_Address {
            get {
                return ResourceManager.GetString("Location_Address", resourceCulture);
            }
        }
        
        public static string Location_Address_Placeholder {
            get {
                return ResourceManager.GetString("Location_Address_Placeholder", resourceCulture);
            }
        }
        
        public static string Location_ConfirmDeleteMessage {
            get {
                return ResourceManager.GetString("Location_ConfirmDeleteMessage", resourceCulture);
            }
        }
        
        public static string Location_ConfirmDeleteTitle {
            get {
                return ResourceManager.GetString("Location_ConfirmDeleteTitle", resourceCulture);
            }
        }
        
        public static string Location_ConfirmDisableMessage {
            get {
                return ResourceManager.GetString("Location_ConfirmDisableMessage", resourceCulture);
            }
        }
        
        public static string Location_ConfirmDisableTitle {
            get {
                return ResourceManager.GetString("Location_ConfirmDisableTitle", resourceCulture);
            }
        }
        
        public static string Location_ConfirmEnableMessage {
            get {
                return ResourceManager.GetString("Location_ConfirmEnableMessage", resourceCulture);
            }
        }
        
        public static string Location_ConfirmEnableTitle {
            get {
                return ResourceManager.GetString("Location_ConfirmEnableTitle", resourceCulture);
            }
        }
        
        public static string Location_CreateButtonText {
            get {
                return ResourceManager.GetString("Location_CreateButtonText", resourceCulture);
            }
        }
        
        public static string Location_Default {
            get {
                return ResourceManager.GetString("Location_Default", resourceCulture);
            }
        }
        
        public static string Location_DisabledMessage {
            get {
                return ResourceManager.GetString("Location_DisabledMessage", resourceCulture);
            }
        }
        
        public static string Location_Error_CannotDeleteReservationExistsMessage {
            get {
                return ResourceManager.GetString("Location_Error_CannotDeleteReservationExistsMessage", resourceCulture);
            }
        }
        
        public static string Location_IsDefault_Description {
            get {
                return ResourceManager.GetString("Location_IsDefault_Description", resourceCulture);
            }
        }
        
        public static string Location_Name {
            get {
                return ResourceManager.GetString("Location_Name", resourceCulture);
            }
        }
        
        public static string Location_Name_Placeholder {
            get {
                return ResourceManager.GetString("Location_Name_Placeholder", resourceCulture);
            }
        }
        
        public static string Location_Title_Create {
            get {
                return ResourceManager.GetString("Location_Title_Create", resourceCulture);
            }
        }
        
        public static string Location_Title_Update {
            get {
                return ResourceManager.GetString("Location_Title_Update", resourceCulture);
            }
        }
        
        public static string LocationList_CreateButtonText {
            get {
                return ResourceManager.GetString("LocationList_CreateButtonText", resourceCulture);
            }
        }
        
        public static string LocationList_NoLocationATM {
            get {
                return ResourceManager.GetString("LocationList_NoLocationATM", resourceCulture);
            }
        }
        
        public static string LocationList_NoLocationATM_Description {
            get {
                return ResourceManager.GetString("LocationList_NoLocationATM_Description", resourceCulture);
            }
        }
        
        public static string LocationList_Title {
            get {
                return ResourceManager.GetString("LocationList_Title", resourceCulture);
            }
        }
        
        public static string Login_AccountBlocked {
            get {
                return ResourceManager.GetString("Login_AccountBlocked", resourceCulture);
            }
        }
        
        public static string Login_AppForDogTrainer {
            get {
                return ResourceManager.GetString("Login_AppForDogTrainer", resourceCulture);
            }
        }
        
        public static string Login_ClientCannotConnect {
            get {
                return ResourceManager.GetString("Login_ClientCannotConnect", resourceCulture);
            }
        }
        
        public static string Login_Connect {
            get {
                return ResourceManager.GetString("Login_Connect", resourceCulture);
            }
        }
        
        public static string Login_Connection {
            get {
                return ResourceManager.GetString("Login_Connection", resourceCulture);
            }
        }
        
        public static string Login_ConnectWithEmail {
            get {
                return ResourceManager.GetString("Login_ConnectWithEmail", resourceCulture);
            }
        }
        
        public static string Login_ConnectWithFacebook {
            get {
                return ResourceManager.GetString("Login_ConnectWithFacebook", resourceCulture);
            }
        }
        
        public static string Login_ConnectWithGoogle {
            get {
                return ResourceManager.GetString("Login_ConnectWithGoogle", resourceCulture);
            }
        }
        
        public static string Login_ConnexionRefused {
            get {
                return ResourceManager.GetString("Login_ConnexionRefused", resourceCulture);
            }
        }
        
        public static string Login_DisconnectedLabel {
            get {
                return ResourceManager.GetString("Login_DisconnectedLabel", resourceCulture);
            }
        }
        
        public static string Login_DisconnectedTitle {
            get {
                return ResourceManager.GetString("Login_DisconnectedTitle", resourceCulture);
            }
        }
        
        public static string Login_DontHaveAccount {
            get {
                return ResourceManager.GetString("Login_DontHaveAccount", resourceCulture);
            }
        }
        
        public static string Login_FingerprintAvailabilityAfterConnexion {
            get {
                return ResourceManager.GetString("Login_FingerprintAvailabilityAfterConnexion", resourceCulture);
            }
        }
        
        public static string Login_FingerprintDescription {
            get {
                return ResourceManager.GetString("Login_FingerprintDescription", resourceCulture);
            }
        }
        
        public static string Login_FingerprintFailedWithProbability {
            get {
                return ResourceManager.GetString("Login_FingerprintFailedWithProbability", resourceCulture);
            }
        }
        
        public static string Login_FingerprintNotConfigured {
            get {
                return ResourceManager.GetString("Login_FingerprintNotConfigured", resourceCulture);
            }
        }
        
        public static string Login_FingerprintNoUserConnectedPreviously {
            get {
                return ResourceManager.GetString("Login_FingerprintNoUserConnectedPreviously", resourceCulture);
            }
        }
        
        public static string Login_FingerprintTitle {
            get {
                return ResourceManager.GetString("Login_FingerprintTitle", resourceCulture);
            }
        }
        
        public static string Login_ForgotPassword {
            get {
                return ResourceManager.GetString("Login_ForgotPassword", resourceCulture);
            }
        }
        
        public static string Login_IConnect {
            get {
                return ResourceManager.GetString("Login_IConnect", resourceCulture);
            }
        }
        
        public static string Login_InvalidLoginOrPassword {
            get {
                return ResourceManager.GetString("Login_InvalidLoginOrPassword", resourceCulture);
            }
        }
        
        public static string Login_NoRole {
            get {
                return ResourceManager.GetString("Login_NoRole", resourceCulture);
            }
        }
        
        public static string Login_NotConnectedPleaseReconnect {
            get {
                return ResourceManager.GetString("Login_NotConnectedPleaseReconnect", resourceCulture);
            }
        }
        
        public static string Login_OrConnectWith {
            get {
                return ResourceManager.GetString("Login_OrConnectWith", resourceCulture);
            }
        }
        
        public static string Login_OrUseBiometry {
            get {
                return ResourceManager.GetString("Login_OrUseBiometry", resourceCulture);
            }
        }
        
        public static string Login_PlaceholderEmail {
            get {
                return ResourceManager.GetString("Login_PlaceholderEmail", resourceCulture);
            }
        }
        
        public static string Login_PlaceholderPassword {
            get {
                return ResourceManager.GetString("Login_PlaceholderPassword", resourceCulture);
            }
        }
        
        public static string Login_Register {
            get {
                return ResourceManager.GetString("Login_Register", resourceCulture);
            }
        }
        
        public static string Login_Title {
            get {
                return ResourceManager.GetString("Login_Title", resourceCulture);
            }
        }
        
        public static string Login_UnknownRole {
            get {
                return ResourceManager.GetString("Login_UnknownRole", resourceCulture);
            }
        }
        
        public static string Login_Validation_Failed {
            get {
                return ResourceManager.GetString("Login_Validation_Failed", resourceCulture);
            }
        }
        
        public static string Login_Web_Description {
            get {
                return ResourceManager.GetString("Login_Web_Description", resourceCulture);
            }
        }
        
        public static string Login_Web_GetStarted_ButtonText {
            get {
                return ResourceManager.GetString("Login_Web_GetStarted_ButtonText", resourceCulture);
            }
        }
        
        public static string Login_Web_GetStarted_Message {
            get {
                return ResourceManager.GetString("Login_Web_GetStarted_Message", resourceCulture);
            }
        }
        
        public static string Login_Web_PageDescription {
            get {
                return ResourceManager.GetString("Login_Web_PageDescription", resourceCulture);
            }
        }
        
        public static string Login_Web_Title {
            get {
                return ResourceManager.GetString("Login_Web_Title", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ActivateAccount {
            get {
                return ResourceManager.GetString("LoginOrganisation_ActivateAccount", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ConnectAsProspect {
            get {
                return ResourceManager.GetString("LoginOrganisation_ConnectAsProspect", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ConnectButtonText {
            get {
                return ResourceManager.GetString("LoginOrganisation_ConnectButtonText", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ConnectMessage {
            get {
                return ResourceManager.GetString("LoginOrganisation_ConnectMessage", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ConnectTitle {
            get {
                return ResourceManager.GetString("LoginOrganisation_ConnectTitle", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_DontHaveAccountMessage {
            get {
                return ResourceManager.GetString("LoginOrganisation_DontHaveAccountMessage", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_DontHaveAccountTitle {
            get {
                return ResourceManager.GetString("LoginOrganisation_DontHaveAccountTitle", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_Email {
            get {
                return ResourceManager.GetString("LoginOrganisation_Email", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ErrorEmailUnknown {
            get {
                return ResourceManager.GetString("LoginOrganisation_ErrorEmailUnknown", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_FirstConnection {
            get {
                return ResourceManager.GetString("LoginOrganisation_FirstConnection", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_ForgotPassword {
            get {
                return ResourceManager.GetString("LoginOrganisation_ForgotPassword", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_Password {
            get {
                return ResourceManager.GetString("LoginOrganisation_Password", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_PlaceholderEmail {
            get {
                return ResourceManager.GetString("LoginOrganisation_PlaceholderEmail", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_PlaceholderPassword {
            get {
                return ResourceManager.GetString("LoginOrganisation_PlaceholderPassword", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_AfterActivationButtonText {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_AfterActivationButtonText", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_AfterActivationErrorNotActivated {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_AfterActivationErrorNotActivated", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_ButtonText {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_ButtonText", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_Message {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_Message", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_Message_SendSuccessMessage {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_Message_SendSuccessMessage", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_Message_SendSuccessSubMessage {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_Message_SendSuccessSubMessage", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_Message_SendSuccessTitle {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_Message_SendSuccessTitle", resourceCulture);
            }
        }
        
        public static string LoginOrganisation_RequestActivateAccount_Title {
            get {
                return ResourceManager.GetString("LoginOrganisation_RequestActivateAccount_Title", resourceCulture);
            }
        }
        
        public static string LoginPasswordless_ErrorLinkExpired {
            get {
                return ResourceManager.GetString("LoginPasswordless_ErrorLinkExpired", resourceCulture);
            }
        }
        
        public static string LoginPasswordless_ErrorLinkInvalid {
            get {
                return ResourceManager.GetString("LoginPasswordless_ErrorLinkInvalid", resourceCulture);
            }
        }
        
        public static string LoginSecurityPage_AllowBiometry {
            get {
                return ResourceManager.GetString("LoginSecurityPage_AllowBiometry", resourceCulture);
            }
        }
        
        public static string LoginSecurityPage_CanChangeLater {
            get {
                return ResourceManager.GetString("LoginSecurityPage_CanChangeLater", resourceCulture);
            }
        }
    }
}
