namespace Lanrobex.Application.Resources {
    /// <summary>
    ///  Class used to look up strongly typed resources.
    /// </summary>
    public partial class Resources_Strings {

        public static string Tutorial_Planning_IndividualAppointmentTitle {
			get {
                return ResourceManager.GetString("Tutorial_Planning_IndividualAppointmentTitle", resourceCulture);
			}
		}

        public static string Tutorial_Planning_LinkWebPortalMessageFormat {
			get {
                return ResourceManager.GetString("Tutorial_Planning_LinkWebPortalMessageFormat", resourceCulture);
			}
		}

        public static string Tutorial_Planning_LinkWebPortalTitle {
			get {
                return ResourceManager.GetString("Tutorial_Planning_LinkWebPortalTitle", resourceCulture);
			}
		}

        public static string Tutorial_Planning_Title {
			get {
                return ResourceManager.GetString("Tutorial_Planning_Title", resourceCulture);
			}
		}

        public static string Tutorial_Planning_WebPortalMessagePart1Format {
			get {
                return ResourceManager.GetString("Tutorial_Planning_WebPortalMessagePart1Format", resourceCulture);
			}
		}

        public static string Tutorial_Planning_WebPortalTitle {
			get {
                return ResourceManager.GetString("Tutorial_Planning_WebPortalTitle", resourceCulture);
			}
		}

        public static string Tutorial_Presentation_ButtonText {
			get {
                return ResourceManager.GetString("Tutorial_Presentation_ButtonText", resourceCulture);
			}
		}

        public static string Tutorial_Settings_ActivityMessageFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_ActivityMessageFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_ActivityTitleFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_ActivityTitleFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_HeaderMessageFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_HeaderMessageFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_HeaderSubMessage {
			get {
                return ResourceManager.GetString("Tutorial_Settings_HeaderSubMessage", resourceCulture);
			}
		}

        public static string Tutorial_Settings_LocationMessage {
			get {
                return ResourceManager.GetString("Tutorial_Settings_LocationMessage", resourceCulture);
			}
		}

        public static string Tutorial_Settings_LocationTitleFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_LocationTitleFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_OfferMessageFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_OfferMessageFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_OfferTitleFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_OfferTitleFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_OrganisationMessage {
			get {
                return ResourceManager.GetString("Tutorial_Settings_OrganisationMessage", resourceCulture);
			}
		}

        public static string Tutorial_Settings_OrganisationTitleFormat {
			get {
                return ResourceManager.GetString("Tutorial_Settings_OrganisationTitleFormat", resourceCulture);
			}
		}

        public static string Tutorial_Settings_Title {
			get {
                return ResourceManager.GetString("Tutorial_Settings_Title", resourceCulture);
			}
		}

        public static string Tutorial_SubTitle {
			get {
                return ResourceManager.GetString("Tutorial_SubTitle", resourceCulture);
			}
		}

        public static string Tutorial_Title {
			get {
                return ResourceManager.GetString("Tutorial_Title", resourceCulture);
			}
		}

        public static string UnauthorizedPage_Description {
			get {
                return ResourceManager.GetString("UnauthorizedPage_Description", resourceCulture);
			}
		}

        public static string UnderConstruction_Message {
			get {
                return ResourceManager.GetString("UnderConstruction_Message", resourceCulture);
			}
		}

        public static string UnderConstruction_Title {
			get {
                return ResourceManager.GetString("UnderConstruction_Title", resourceCulture);
			}
		}

        public static string UnderMaintenance_Description {
			get {
                return ResourceManager.GetString("UnderMaintenance_Description", resourceCulture);
			}
		}

        public static string UnderMaintenance_Message {
			get {
                return ResourceManager.GetString("UnderMaintenance_Message", resourceCulture);
			}
		}

        public static string UnderMaintenance_Title {
			get {
                return ResourceManager.GetString("UnderMaintenance_Title", resourceCulture);
			}
		}

        public static string Unsubscribe_Description {
			get {
                return ResourceManager.GetString("Unsubscribe_Description", resourceCulture);
			}
		}

        public static string Unsubscribe_ImageDescription {
			get {
                return ResourceManager.GetString("Unsubscribe_ImageDescription", resourceCulture);
			}
		}

        public static string Unsubscribe_SubTitle {
			get {
                return ResourceManager.GetString("Unsubscribe_SubTitle", resourceCulture);
			}
		}

        public static string Unsubscribe_Title {
			get {
                return ResourceManager.GetString("Unsubscribe_Title", resourceCulture);
			}
		}

        public static string UserSelector_ConnectedAsLabel {
			get {
                return ResourceManager.GetString("UserSelector_ConnectedAsLabel", resourceCulture);
			}
		}

        public static string UserSelector_EmailPlaceholder {
			get {
                return ResourceManager.GetString("UserSelector_EmailPlaceholder", resourceCulture);
			}
		}

        public static string UserSelector_Message {
			get {
                return ResourceManager.GetString("UserSelector_Message", resourceCulture);
			}
		}

        public static string UserSelector_Title {
			get {
                return ResourceManager.GetString("UserSelector_Title", resourceCulture);
			}
		}

        public static string UserSelector_UserDoesntExist {
			get {
                return ResourceManager.GetString("UserSelector_UserDoesntExist", resourceCulture);
			}
		}

        public static string Videos_Description {
			get {
                return ResourceManager.GetString("Videos_Description", resourceCulture);
			}
		}

        public static string Videos_SubTitleFormat {
			get {
                return ResourceManager.GetString("Videos_SubTitleFormat", resourceCulture);
			}
		}

        public static string Videos_Title {
			get {
                return ResourceManager.GetString("Videos_Title", resourceCulture);
			}
		}

        public static string WebInfo_EnvironmentFormat {
			get {
                return ResourceManager.GetString("WebInfo_EnvironmentFormat", resourceCulture);
			}
		}

        public static string WebSite_Organisation_Title {
			get {
                return ResourceManager.GetString("WebSite_Organisation_Title", resourceCulture);
			}
		}

        public static string WebSite_OrganisationDisconnectHeader_Logout {
			get {
                return ResourceManager.GetString("WebSite_OrganisationDisconnectHeader_Logout", resourceCulture);
			}
		}

        public static string WebSite_OrganisationLayout_FallbackTitle {
			get {
                return ResourceManager.GetString("WebSite_OrganisationLayout_FallbackTitle", resourceCulture);
			}
		}

        public static string WebSite_OrganisationLayout_LoadingTitle {
			get {
                return ResourceManager.GetString("WebSite_OrganisationLayout_LoadingTitle", resourceCulture);
			}
		}

        public static string WebSite_OrganisationLogin_SubTitle {
			get {
                return ResourceManager.GetString("WebSite_OrganisationLogin_SubTitle", resourceCulture);
			}
		}

        public static string WebSite_OrganisationLogin_Title {
			get {
                return ResourceManager.GetString("WebSite_OrganisationLogin_Title", resourceCulture);
			}
		}

        public static string WebSiteHostCompanyAddress {
			get {
                return ResourceManager.GetString("WebSiteHostCompanyAddress", resourceCulture);
			}
		}

        public static string WebSiteHostCompanyName {
			get {
                return ResourceManager.GetString("WebSiteHostCompanyName", resourceCulture);
			}
		}

        public static string WebSiteHostCompanyPhone {
			get {
                return ResourceManager.GetString("WebSiteHostCompanyPhone", resourceCulture);
			}
		}

        public static string WebSiteHostEmail {
			get {
                return ResourceManager.GetString("WebSiteHostEmail", resourceCulture);
			}
		}

        public static string Welcome_Dialog_Description_Format {
			get {
                return ResourceManager.GetString("Welcome_Dialog_Description_Format", resourceCulture);
			}
		}

        public static string Welcome_Dialog_Download_Format {
			get {
                return ResourceManager.GetString("Welcome_Dialog_Download_Format", resourceCulture);
			}
		}

        public static string Welcome_Dialog_SubTitle {
			get {
                return ResourceManager.GetString("Welcome_Dialog_SubTitle", resourceCulture);
			}
		}

        public static string Welcome_Dialog_Title {
			get {
                return ResourceManager.GetString("Welcome_Dialog_Title", resourceCulture);
			}
		}
    }
}
