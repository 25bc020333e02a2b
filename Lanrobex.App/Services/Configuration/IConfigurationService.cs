using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.Models.Configuration;
using Lanrobex.Application.Responses;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Services.Configuration;

/// <summary>
/// Interface for the ConfigurationService class that provides methods to retrieve, save, and manage the application configuration.
/// </summary>
public interface IConfigurationService
{
    /// <summary>
    /// Retrieves the static configuration object for the app.
    /// </summary>
    /// <returns>The static configuration object containing the required configuration settings.</returns>
    IStaticAppConfiguration GetStaticAppConfiguration();

    /// <summary>
    /// Retrieves the saved server app configuration entity asynchronously.
    /// </summary>
    /// <returns>The saved server app configuration entity.</returns>
    Task<ServerAppConfigurationEntity> GetSavedServerAppConfigurationAsync();

    /// <summary>
    /// Saves the server app configuration asynchronously.
    /// </summary>
    /// <param name="newAppConfiguration">The new app configuration to save.</param>
    /// <param name="transaction">The transaction (optional).</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<bool> SaveServerAppConfigurationAsync(ServerAppConfigurationDto newAppConfiguration, global::SQLite.SQLiteConnection transaction = null);

    /// <summary>
    /// Notifies the server app configuration changed asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task NotifyServerAppConfigurationChanged();

    /// <summary>
    /// Displays the version of the configuration asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task DisplayVersionAsync();

    /// <summary>
    /// Determines whether a field is visible based on the provided field configurations and column name.
    /// </summary>
    /// <param name="fieldConfigurations">A list of organisation field configurations.</param>
    /// <param name="columnName">The name of the column to check visibility for.</param>
    /// <returns>True if the field is visible; otherwise, false.</returns>
    bool IsFieldVisible(List<OrganisationFieldConfigurationEntity> fieldConfigurations, string columnName);

    /// <summary>
    /// Finds the organisation field configuration by its ID asynchronously.
    /// </summary>
    /// <param name="organisationFieldConfigurationId">The ID of the organisation field configuration.</param>
    /// <returns>The organisation field configuration entity.</returns>
    Task<OrganisationFieldConfigurationEntity> FindOrganisationFieldConfigurationAsync(Guid organisationFieldConfigurationId);

    /// <summary>
    /// Saves the organisation field configurations asynchronously.
    /// </summary>
    /// <param name="entities">The organisation field configurations to save.</param>
    /// <returns>The task representing the asynchronous operation</returns>
    Task<int> SaveOrganisationFieldConfigurationsAsync(IEnumerable<OrganisationFieldConfigurationEntity> entities);

    /// <summary>
    /// Retrieves all organisation field configurations for a given table name.
    /// </summary>
    /// <param name="tableName">The name of the table.</param>
    /// <returns>A list of organisation field configurations.</returns>
    Task<List<OrganisationFieldConfigurationEntity>> GetAllOrganisationFieldConfigurationsByTableNameAsync(string tableName);


    /***** Url *****/

    ///<summary>
    /// Asynchronously retrieves the URIs of the redirect tutorials and forgot password pages.
    /// </summary>
    /// <param name="loginToken">An optional login token that will be appended to the redirect tutorials URI and the forgot password URI.</param>
    /// <returns>A task that represents the asynchronous operation. The task result is a tuple containing the retrieved Uris for the redirect tutorials and the forgot password page.</returns>
    Task<(string clientConnectionUrl, string reservationPageUrl)> GetUrlsAsync(string loginToken = null);

    ///<summary>
    /// Asynchronously retrieves the HTMLs of the redirect tutorials and forgot password pages.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. The task result is a tuple containing the retrieved HTMLs for the redirect tutorials and the forgot password page.</returns>
    Task<(string clientConnectionHtml, string reservationPageHtml)> GetHtmlsAsync();

    /// <summary>
    /// Asynchronously retrieves the image source for a Lanrobex URL.
    /// </summary>
    /// <param name="imageNameFormat">The format of the image name.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the image source for the Lanrobex URL.</returns>
    Task<ImageSource> GetLanrobexUrlImageSource(string imageNameFormat);
}
