using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Analytics;

///<summary>
///Interface that represents the Analytics service
///</summary>
public interface IAnalyticsService
{
    /// <summary>
    /// Tracks an event in the analytics service.
    /// </summary>
    /// <param name="eventEnum">The event to track.</param>
    /// <param name="additionnalProperties">Additional properties to include with the event.</param>
    /// <returns>A task representing the tracking operation.</returns>
    Task TrackEventAsync(AnalyticEventEnum eventEnum, Dictionary<string, object> additionnalProperties = null);

    ///<summary>
    ///Tracks the opening of a page.
    ///</summary>
    ///<param name="pageName">The name of the page opened.</param>
    ///<returns>The task representing the tracking operation.</returns>
    Task TrackPageOpenedAsync(string pageName);

    ///<summary>
    /// Tracks the event when the "Go to pricing" button is clicked.
    ///</summary>
    Task TrackGoToPricingClickedAsync();

    ///<summary>
    /// Tracks the event when the application is launched.
    ///</summary>
    Task TrackApplicationStartedAsync();

    ///<summary>
    /// Tracks the event when a user completes the login process.
    ///</summary>
    Task TrackLoginCompletedAsync();
}
