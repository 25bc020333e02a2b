namespace Lanrobex.App.Services.AppLink;

/// <summary>
/// Provides methods for handling app links.
/// </summary>
public interface IAppLinkService
{
    /// <summary>
    /// Handles the specified URI asynchronously.
    /// </summary>
    /// <param name="uri">The URI to handle.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains a boolean indicating whether the URI was handled successfully.</returns>
    Task<bool> HandleAppLinkAsync(Uri uri);
}
