/*
 * Holds one snapshot of application settings received as ServerAppConfigurationDto. It covers a
 * version number, URLs and URL formats, HTML snippets, synchronisation timing values, free-account
 * limits, and store URLs plus three tiers of build numbers for Android, iOS, WinUI and Mac
 * Catalyst. The class derives from Entity rather than BaseEntity, and the only conversion shown
 * runs from DTO to entity. That conversion copies each DTO property of the same name and gives the
 * entity a newly generated Id.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses;

namespace Lanrobex.App.DatabaseEntities.Configuration;

public class ServerAppConfigurationEntity : Entity
{
    /// <summary>
    /// Copied straight from the DTO; nothing in this class compares or increments it.
    /// </summary>
    public int Version { get; set; }
    public string UrlPricingFormat { get; set; }
    public string UrlLegalNotice { get; set; }
    public string UrlTerms { get; set; }
    public string UrlContactFormat { get; set; }
    public string UrlVideos { get; set; }
    public string UrlImagesFolder { get; set; }
    public DateTime ModificationDateTerms { get; set; }
    /// <summary>
    /// The three synchronisation timing values are plain integers copied as received. No range
    /// check happens here, so zero or negative values pass through unchanged.
    /// </summary>
    public int MinSyncDelayInSec { get; set; }
    public int SyncDelayLimitApproachingInMin { get; set; }
    public int SyncDelayLimitExpiredInMin { get; set; }
    public bool SyncOnStartup { get; set; }
    /// <summary>
    /// Like the two free-account limits below, this is an integer taken from the DTO without
    /// validation.
    /// </summary>
    public int AdultDogAgeInMonths { get; set; }
    public string OrganisationConnectionURLFormat { get; set; }
    public string ReservationPageURL { get; set; }
    public string OrganisationConnectionHtml { get; set; }
    public string ReservationPageHtml { get; set; }
    public int FreeAccountMaxDogCount { get; set; }
    public int FreeAccountMaxCustomerCount { get; set; }
    public string StoreURLAndroid { get; set; }
    public string StoreURLiOS { get; set; }
    public string StoreURLWinUI { get; set; }
    public string StoreURLMacCatalyst { get; set; }
    /// <summary>
    /// Build numbers are kept as strings, so any ordering or comparison between supported, warning
    /// and recommended builds is left to the code that reads them; this class only stores them.
    /// </summary>
    public string LastSupportedBuildNumberAndroid { get; set; }
    public string LastSupportedBuildNumberiOS { get; set; }
    public string LastSupportedBuildNumberWinUI { get; set; }
    public string LastSupportedBuildNumberMacCatalyst { get; set; }
    public string LastWarningBuildNumberAndroid { get; set; }
    public string LastWarningBuildNumberiOS { get; set; }
    public string LastWarningBuildNumberWinUI { get; set; }
    public string LastWarningBuildNumberMacCatalyst { get; set; }
    public string RecommendedBuildNumberAndroid { get; set; }
    public string RecommendedBuildNumberiOS { get; set; }
    public string RecommendedBuildNumberWinUI { get; set; }
    public string RecommendedBuildNumberMacCatalyst { get; set; }

    /// <summary>
    /// The DTO must not be null, because there is no null check and a null argument throws
    /// NullReferenceException when its first property is read. Id comes from Guid.NewGuid, not from
    /// the DTO, so converting the same DTO twice yields two entities with different Ids.
    /// </summary>
    public static ServerAppConfigurationEntity ConvertToEntity(ServerAppConfigurationDto dto)
    {
        return new ServerAppConfigurationEntity()
        {
            Id = Guid.NewGuid(),
            Version = dto.Version,
            UrlTerms = dto.UrlTerms,
            UrlLegalNotice = dto.UrlLegalNotice,
            UrlContactFormat = dto.UrlContactFormat,
            UrlVideos = dto.UrlVideos,
            UrlImagesFolder = dto.UrlImagesFolder,
            ModificationDateTerms = dto.ModificationDateTerms,
            UrlPricingFormat = dto.UrlPricingFormat,
            MinSyncDelayInSec = dto.MinSyncDelayInSec,
            SyncDelayLimitApproachingInMin = dto.SyncDelayLimitApproachingInMin,
            SyncDelayLimitExpiredInMin = dto.SyncDelayLimitExpiredInMin,
            SyncOnStartup = dto.SyncOnStartup,
            AdultDogAgeInMonths = dto.AdultDogAgeInMonths,
            OrganisationConnectionURLFormat = dto.OrganisationConnectionURLFormat,
            ReservationPageURL = dto.ReservationPageURL,
            OrganisationConnectionHtml = dto.OrganisationConnectionHtml,
            ReservationPageHtml = dto.ReservationPageHtml,
            FreeAccountMaxCustomerCount = dto.FreeAccountMaxCustomerCount,
            FreeAccountMaxDogCount = dto.FreeAccountMaxDogCount,
            StoreURLAndroid = dto.StoreURLAndroid,
            StoreURLiOS = dto.StoreURLiOS,
            StoreURLWinUI = dto.StoreURLWinUI,
            StoreURLMacCatalyst = dto.StoreURLMacCatalyst,
            LastSupportedBuildNumberAndroid = dto.LastSupportedBuildNumberAndroid,
            LastSupportedBuildNumberiOS = dto.LastSupportedBuildNumberiOS,
            LastSupportedBuildNumberWinUI = dto.LastSupportedBuildNumberWinUI,
            LastSupportedBuildNumberMacCatalyst = dto.LastSupportedBuildNumberMacCatalyst,
            LastWarningBuildNumberAndroid = dto.LastWarningBuildNumberAndroid,
            LastWarningBuildNumberiOS = dto.LastWarningBuildNumberiOS,
            LastWarningBuildNumberWinUI = dto.LastWarningBuildNumberWinUI,
            LastWarningBuildNumberMacCatalyst = dto.LastWarningBuildNumberMacCatalyst,   
            RecommendedBuildNumberAndroid = dto.RecommendedBuildNumberAndroid,
            RecommendedBuildNumberiOS = dto.RecommendedBuildNumberiOS,
            RecommendedBuildNumberWinUI = dto.RecommendedBuildNumberWinUI,
            RecommendedBuildNumberMacCatalyst = dto.RecommendedBuildNumberMacCatalyst
        };
    }
}
