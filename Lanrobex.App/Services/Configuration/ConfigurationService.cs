/*
 * Central access to app configuration: the build-time configuration chosen by environment, the
 * server-provided configuration stored as a single database row, and per-organisation field
 * visibility settings. Server configuration is saved through ServerAppConfigurationDao and read
 * back by the URL, HTML and image helpers, which all expect a row to exist. Field settings are
 * saved through the sync service, which receives both a plain local save and a save that first
 * clears pending changes. Dependencies are resolved from the IoC container on each access, and a
 * version dialog summarises the app, platform, environment and app link.
 */
using Lanrobex.App.Database.Configuration;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.Extensions;
using Lanrobex.App.Models.Configuration;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Environnement;
using Lanrobex.App.Services.SQLite;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using System.Net;
using System.Text;

namespace Lanrobex.App.Services.Configuration;

#region Public Methods

public class ConfigurationService : IConfigurationService
{
    /// <summary>
    /// Each read resolves the service anew from the container; nothing is cached here.
    /// </summary>
    public ISQLiteService SqliteService => IoC.Resolve<ISQLiteService>();

    public ISyncService SyncService => IoC.Resolve<ISyncService>();

    public IWebServiceUrlImageSource WebServiceUrlImageSource => IoC.Resolve<IWebServiceUrlImageSource>();

    public IStaticAppConfiguration GetStaticAppConfiguration()
    {
        EnvironmentEnum environnement = IoC.Resolve<IEnvironnementService>().Environnement;

        // Any environment value outside the three handled ones throws NotImplementedException, so
        // a new enum member needs a new case here.
        return environnement switch
        {
            EnvironmentEnum.Production => new ProductionConfiguration(),
            EnvironmentEnum.Test => new TestConfiguration(),
            EnvironmentEnum.Development => new DevConfiguration(),
            _ => throw new NotImplementedException($"Unexpected environnement {environnement}"),
        };
    }

    /// <summary>
    /// Can return null if none is saved
    /// </summary>
    public async Task<ServerAppConfigurationEntity> GetSavedServerAppConfigurationAsync()
    {
        return await new ServerAppConfigurationDao().GetSingletonAsync();
    }

    public Task NotifyServerAppConfigurationChanged()
    {
        // Subscribers are reached synchronously through the default weak-reference messenger, so
        // the returned task is already complete.
        WeakReferenceMessenger.Default.Send<ServerAppConfigurationChanged>();
        return Task.CompletedTask;
    }

    /// <returns>
    /// true if new values is saved in DB
    /// false if new values are insn't saved in DB (because no new values)
    /// </returns>
    public async Task<bool> SaveServerAppConfigurationAsync(ServerAppConfigurationDto newAppConfigurationDto, global::SQLite.SQLiteConnection transaction = null)
    {
        // A null DTO is treated as "nothing new" and returns false without touching the database.
        if (newAppConfigurationDto is null)
        {
            return false;
        }

        var configurationDao = new ServerAppConfigurationDao();
        ServerAppConfigurationEntity entity = ServerAppConfigurationEntity.ConvertToEntity(newAppConfigurationDto);
        // The result of ReplaceSingleton is returned unchanged. The optional connection lets the
        // write join a caller's transaction.
        return await configurationDao.ReplaceSingleton(entity, transaction);
    }

    public async Task DisplayVersionAsync()
    {
        var dialogService = IoC.Resolve<IDialogService>();

        IConfigurationService configurationService = IoC.Resolve<IConfigurationService>();
        var sb = new StringBuilder(string.Format(Resources_Strings.AppInfo_Version, AppInfo.Name, AppInfo.VersionString, AppInfo.BuildString));
        _ = sb.Append(Environment.NewLine + string.Format(Resources_Strings.AppInfo_Platform, DeviceInfo.Platform));
        _ = sb.Append(Environment.NewLine + string.Format(Resources_Strings.AppInfo_Environment, configurationService.GetStaticAppConfiguration().Environnement.GetLabel()));
        // Falls back to the lower-cased "none" resource when the app or its app-link URI is
        // missing or empty.
        _ = sb.Append(Environment.NewLine + string.Format(Resources_Strings.AppInfo_AppLink, string.IsNullOrEmpty(App.CurrentApp?.AppLinkUri?.AbsoluteUri) ? Resources_Strings.Generic_None.ToLower() : App.CurrentApp.AppLinkUri.AbsoluteUri));

        var buttons = new List<PopupButtonViewModel>
        {
            new(Resources_Strings.Generic_OK),
        };

        object result = await dialogService.ShowModalMultipleButtonsAsync(
            Resources_Strings.AppInfo_Title,
            sb.ToString(),
            buttons);

        // Only the results "EXPORT_DB" and "CRASH_APP" trigger an action; any other result,
        // including the OK button, ends the method with nothing further done.
        switch (result)
        {
            case "EXPORT_DB":
                #pragma warning disable IDE0059 // Unnecessary assignation of a value
                var sqliteService = IoC.Resolve<ISQLiteService>();
                #pragma warning restore IDE0059 // Unnecessary assignation of a value
                _ = await SqliteService.ExportDatabaseForDebugAsync();
                break;
            case "CRASH_APP":
                throw new Exception("Test Crashed App");
        }
    }

    #endregion

    #region Organisation field configurations

    public bool IsFieldVisible(List<OrganisationFieldConfigurationEntity> fieldConfigurations, string columnName)
    {
        // A null list means no field is visible. Column names are compared case-sensitively, and
        // one matching entry that is visible, enabled and not deleted is enough, even when
        // duplicates exist.
        return fieldConfigurations is not null ? fieldConfigurations.Exists(o => o.ColumnName == columnName && o.IsVisible && !o.IsDeleted && o.IsEnabled) : false;
    }

    public async Task<OrganisationFieldConfigurationEntity> FindOrganisationFieldConfigurationAsync(Guid organisationFieldConfigurationId)
    {
        var organisationFieldConfigurationDao = new OrganisationFieldConfigurationDao();
        return await organisationFieldConfigurationDao.FindAsync(organisationFieldConfigurationId);
    }

    public async Task<int> SaveOrganisationFieldConfigurationsAsync(IEnumerable<OrganisationFieldConfigurationEntity> entities)
    {
        // Both delegates write the same entities with InsertOrReplaceAllAsync, and the second
        // clears their pending changes first. ExecuteAndPushOfflineFeature decides which one runs
        // and when.
        return await SyncService.ExecuteAndPushOfflineFeature(
            () => SaveOrganisationFieldConfigurationsLocallyAsync(entities),
            () => SaveOrganisationFieldConfigurationsLocallyAsync(entities.ClearPendingChanges()));
    }

    private async Task<int> SaveOrganisationFieldConfigurationsLocallyAsync(IEnumerable<OrganisationFieldConfigurationEntity> entities)
    {
        var organisationFieldConfigurationDao = new OrganisationFieldConfigurationDao();
        return await organisationFieldConfigurationDao.InsertOrReplaceAllAsync(entities);
    }

    #endregion

    public async Task<List<OrganisationFieldConfigurationEntity>> GetAllOrganisationFieldConfigurationsByTableNameAsync(string tableName)
    {
        var dao = new OrganisationFieldConfigurationDao();
        return await dao.GetAllByTableNameAsync(tableName);
    }

    public async Task<(string clientConnectionUrl, string reservationPageUrl)> GetUrlsAsync(string loginToken = null)
    {
        ServerAppConfigurationEntity serverAppConfiguration = await GetSavedServerAppConfigurationAsync();

        // The login token is URL-encoded before it fills the format's first slot, so a space
        // becomes "+"; without a token the slot is left empty. A saved configuration is required,
        // because a null row would throw here.
        return (
            string.Format(serverAppConfiguration.OrganisationConnectionURLFormat, loginToken != null ? WebUtility.UrlEncode(loginToken) : string.Empty),
            serverAppConfiguration.ReservationPageURL
        );
    }

    public async Task<(string clientConnectionHtml, string reservationPageHtml)> GetHtmlsAsync()
    {
        ServerAppConfigurationEntity serverAppConfiguration = await GetSavedServerAppConfigurationAsync();

        return (
            serverAppConfiguration.OrganisationConnectionHtml,
            serverAppConfiguration.ReservationPageHtml
        );
    }

    public async Task<ImageSource> GetLanrobexUrlImageSource(string imageNameFormat)
    {
        if (string.IsNullOrEmpty(imageNameFormat))
        {
            return null;
        }

        ServerAppConfigurationEntity serverAppConfiguration = await GetSavedServerAppConfigurationAsync();
        // Returns null rather than throwing when no images folder is configured. Like the other
        // readers, it still requires a saved configuration row.
        if (string.IsNullOrEmpty(serverAppConfiguration.UrlImagesFolder))
        {
            return null;
        }

        // The literal "{cultureName}" in the name is replaced with the lower-cased culture
        // resource. For example, "logo_{cultureName}.png" becomes "logo_fr-fr.png" for a culture
        // name "fr-FR", and the result is joined to the folder with Path.Combine.
        string relativeImagePath = Path.Combine(
            serverAppConfiguration.UrlImagesFolder,
            imageNameFormat.Replace("{cultureName}", Resources_Strings.CultureName.ToLower()));

        return await WebServiceUrlImageSource.GetUrlImageSource(relativeImagePath);
    }
}
