using System;

namespace Lanrobex.Application.Responses
{
    /// <summary>
    /// The URLs are relative paths. Those named "Format" take positional placeholders such as {0}
    /// and {1}.
    /// </summary>
    public class ServerAppConfigurationDto
    {
        public int Version { get; set; }

        /// <summary>
        /// Ex: /pricing?phone={0}&amp;organisation={1}&amp;forcephoneenv={2}
        /// </summary>
        public string UrlPricingFormat { get; set; }

        /// <summary>
        /// Ex: /Policy/LegalNotice
        /// </summary>
        public string UrlLegalNotice { get; set; }

        /// <summary>
        /// Ex: /Policy/Terms
        /// </summary>
        public string UrlTerms { get; set; }

        /// <summary>
        /// Ex: /contact?phone={0}&amp;organisation={1}&amp;forcephoneenv={2}
        /// </summary>
        public string UrlContactFormat { get; set; }

        /// <summary>
        /// Ex: /videos
        /// </summary>
        public string UrlVideos { get; set; }

        /// <summary>
        /// Ex: /Files/Images/Organisations/
        /// </summary>
        public string UrlImagesFolder { get; set; }

        public DateTime ModificationDateTerms { get; set; }
        /// <summary>
        /// This delay is in seconds, while the two sync limits are in minutes.
        /// </summary>
        public int MinSyncDelayInSec { get; set; }

        /// <summary>
        /// How long the last synchronization date can be before showing a warning to the user. Mobile title bar will turn yellow than red when the delay is too old.
        /// </summary>
        public int SyncDelayLimitApproachingInMin { get; set; }

        /// <summary>
        /// How long the last synchronization date can be before showing a warning to the user. Mobile title bar will turn yellow than red when the delay is too old.
        /// </summary>
        public int SyncDelayLimitExpiredInMin { get; set; }

        public bool SyncOnStartup { get; set; }
        /// <summary>
        /// Age threshold in months, e.g. 12 means a dog counts as adult from one year old.
        /// </summary>
        public int AdultDogAgeInMonths { get; set; }

        /// <summary>
        /// Ex: /{0}/connexion An url ready for string format
        /// </summary>
        public string OrganisationConnectionURLFormat { get; set; }

        /// <summary>
        /// Ex: /reservation/{0}/{1}/{2}/{3}. For mobile situation only. In situation of socket error on reservation route, the redirection link will be opened in a webview to ensure reservation can be done.
        /// </summary>
        public string ReservationPageURL { get; set; }

        /// <summary>
        /// HTML text of the page label to reserve or connect depending on the portals option. Assumes a &lt;a href attribute already.
        /// </summary>
        public string OrganisationConnectionHtml { get; set; }

        /// <summary>
        /// HTML text of the page label to reserve or connect depending on the portals option. Assumes a &lt;a href attribute already.
        /// </summary>
        public string ReservationPageHtml { get; set; }

        /// <summary>
        /// The same pair of free-account caps is also sent in WebSiteConfigurationDto.
        /// </summary>
        public int FreeAccountMaxDogCount { get; set; }
        public int FreeAccountMaxCustomerCount { get; set; }

        /// <summary>
        /// One store URL per platform. The build-number groups below follow the same platform
        /// order.
        /// </summary>
        public string StoreURLAndroid { get; set; }
        public string StoreURLiOS { get; set; }
        public string StoreURLWinUI { get; set; }
        public string StoreURLMacCatalyst { get; set; }

        /// <summary>
        /// Build numbers are strings, so comparing them against the installed build is left to the
        /// client.
        /// </summary>
        public string LastSupportedBuildNumberAndroid { get; set; }
        public string LastSupportedBuildNumberiOS { get; set; }
        public string LastSupportedBuildNumberWinUI { get; set; }
        public string LastSupportedBuildNumberMacCatalyst { get; set; }

        /// <summary>
        /// Warning thresholds sit between the last supported and the recommended builds for each
        /// platform.
        /// </summary>
        public string LastWarningBuildNumberAndroid { get; set; }
        public string LastWarningBuildNumberiOS { get; set; }
        public string LastWarningBuildNumberWinUI { get; set; }
        public string LastWarningBuildNumberMacCatalyst { get; set; }

        public string RecommendedBuildNumberAndroid { get; set; }
        public string RecommendedBuildNumberiOS { get; set; }
        public string RecommendedBuildNumberWinUI { get; set; }
        public string RecommendedBuildNumberMacCatalyst { get; set; }
    }
}
