namespace Lanrobex.App.Services.NavigationWeb;

/// <summary>
/// Interface for navigating on the web.
/// </summary>
public interface INavigationOnWebService
{
    /// <summary>
    /// Navigates to the pricing page with automatic login.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task GoToPricingWithAutoLoginAsync();

    /// <summary>
    /// Navigates to the organization connection page with automatic login.
    /// </summary>
    Task GoToOrganisationConnectionWithAutoLogin();

    /// <summary>
    /// Navigates to the contact page asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task GoToContactPageAsync();

    /// <summary>
    /// Navigates to the videos page asynchronously.
    /// </summary>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task GoToVideosPageAsync();
}
