namespace Lanrobex.App.Services.AppVersion;

///<summary>
///Service for managing the application version.
///</summary>
public interface IAppVersionService
{
    /// <summary>
    /// Gets the current state of the application version.
    /// </summary>
    AppVersionState AppVersionState { get; }

    /// <summary>
    /// Initializes the application version state.
    /// </summary>
    /// <returns>A task representing the asynchronous initialization operation.</returns>
    Task InitAppVersionStateAsync();
}
