/*
 * Maps app events to analytics events: each public method picks an AnalyticEventEnum, whose
 * database code becomes the event name, sometimes with extra properties such as the opened page.
 * All calls funnel into the private string-based TrackEventAsync.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Analytics;

public class AnalyticsService : IAnalyticsService
{
    public const string PagePropertyName = "Page";


    public async Task TrackEventAsync(AnalyticEventEnum eventEnum, Dictionary<string, object>? additionnalProperties = null)
    {
        string eventName = eventEnum.GetDbCode();
        await TrackEventAsync(eventName, additionnalProperties);
    }

    private async Task TrackEventAsync(string eventName, Dictionary<string, object>? additionnalProperties = null)
    {
        await Task.CompletedTask;
    }

    public async Task TrackPageOpenedAsync(string pageName)
    {
        await TrackEventAsync(AnalyticEventEnum.PageOpened, additionnalProperties: new Dictionary<string, object>{{ PagePropertyName, pageName } });
    }

    public async Task TrackGoToPricingClickedAsync()
    {
        await TrackEventAsync(AnalyticEventEnum.GoToPricing, null);
    }

    public async Task TrackApplicationStartedAsync()
    {
        await TrackEventAsync(AnalyticEventEnum.ApplicationStarted);
    }

    public async Task TrackLoginCompletedAsync()
    {
        await TrackEventAsync(AnalyticEventEnum.LoginCompleted);
    }
}

public static class AnalyticsServiceExtensions
{
    /// <summary>
    /// Adds one summary entry whose key joins all keys and whose value joins all values with " | ";
    /// for {A:1, B:2} it adds "A | B" with value "1 | 2". Null or fewer than two entries come back
    /// untouched; otherwise the same instance is changed and returned.
    /// </summary>
    public static Dictionary<string, object>? AddSumupKeyValue(this Dictionary<string, object>? additionnalProperties)
    {
        if (additionnalProperties == null || additionnalProperties.Count < 2)
        {
            return additionnalProperties;
        }

        var propKeys = string.Join(" | ", additionnalProperties.Keys);
        var propValues = string.Join(" | ", additionnalProperties.Values);

        additionnalProperties.Add(propKeys, propValues);
        return additionnalProperties;
    }
}
