/*
 * Routes an incoming app-link URI to an in-app page. HandleAppLinkAsync records the link in
 * analytics, checks the path has the shape /culture/cross/action, and picks a handler by action;
 * the email-validated and reset-password handlers check a user Guid and token, then queue
 * navigation on the UI dispatcher. Failures are only logged at debug level, and the result is true
 * only for those two actions, even when their own checks fail.
 */
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Dispatching;

namespace Lanrobex.App.Services.AppLink;

/// <summary>
/// AppLink services. Arrived here after user open the link
/// </summary>
public class AppLinkService : IAppLinkService
{
    public async Task<bool> HandleAppLinkAsync(Uri uri)
    {
        await IoC.Resolve<IAnalyticsService>().TrackEventAsync(eventEnum: AnalyticEventEnum.AppLinkReceived, additionnalProperties: new Dictionary<string, object> { ["URI"] = uri.AbsoluteUri, ["Host"] = uri.Host});

        if (uri.Segments == null || uri.Segments.Length < 4)
        {
            return false;
        }

        // Stripping slashes leaves the root segment empty, which the next check requires.
        var segmentValues = uri.Segments.Select(segment => segment.Replace("/","")).ToList();

        if (!string.IsNullOrWhiteSpace(segmentValues[0]) || !CultureEnumHelper.IsKnownCultureName(segmentValues[1], true) || segmentValues[2].ToUpper() != "cross".ToUpper())
        {
            await IoC.Resolve<ILoggerService>().DebugAsync($"Cannot process AppLink because format is unexpected. URI = '{GetLoggableUri(uri)}'", CrashCategoryEnum.APPLINK);
            return false;
        }

        // Both the action and the literals are upper-cased, so matching ignores case.
        var action = segmentValues[3].ToUpper();

        bool handled = false;
        ResultDto result = ResultDto.Success();

        if (action == "emailValidated".ToUpper())
        {
            handled = true;
            result = HandleAppLinkEmailValidated(segmentValues, action);
        }
        else if (action == "resetPassword".ToUpper())
        {
            handled = true;
            result = HandleAppLinkResetPassword(segmentValues, action);
        }
        // Nothing to do
        else if (action == "getapp".ToUpper())
        {
            // Result stays Success here, so nothing is logged.
            handled = false;
        }
        else
        {
            handled = false;
            result = ResultDto.Fail($"AppLink is ignored because action '{action}' is not known", 1);
        }

        if (!result.Succeeded)
        {
            await IoC.Resolve<ILoggerService>().DebugAsync($"{result.Message}. URI = '{GetLoggableUri(uri)}'", CrashCategoryEnum.APPLINK);
        }

        return handled;
    }

    /// <summary>
    /// Keeps only the scheme, authority and first four segments, leaving out the user id and token
    /// that follow.
    /// </summary>
    private static string GetLoggableUri(Uri uri)
    {
        return uri.GetLeftPart(UriPartial.Authority) + string.Concat(uri.Segments.Take(4));
    }

    private static ResultDto HandleAppLinkResetPassword(List<string> segmentValues, string action)
    {
        // Six segments are needed: root, culture, cross, action, user id, token; any extra are
        // ignored.
        if (segmentValues.Count < 6)
        {
            return ResultDto.Fail($"Cannot process AppLink for action '{action}' because format is unexpected : segments are missing.", 1);
        }

        var userIdStr = segmentValues[4];
        var tokenParam = segmentValues[5];

        if (!Guid.TryParse(userIdStr, out var userId))
        {
            return ResultDto.Fail($"Cannot process AppLink for action '{action}' because format is unexpected : UserId is not valid.", 1);
        }

        // Navigation is queued and not awaited, so Success only means the link was well formed,
        // not that the page opened.
        App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            await IoC.Resolve<INavigationService>().GoToAsync($"//ResetPasswordPage?UserIdParam={userId:D}&TokenParam={tokenParam}", true);
        });

        return ResultDto.Success();
    }

    private static ResultDto HandleAppLinkEmailValidated(List<string> segmentValues, string action)
    {
        if (segmentValues.Count < 6)
        {
            return ResultDto.Fail($"Cannot process AppLink for action '{action}' because format is unexpected : segments are missing.", 1);
        }

        var userIdStr = segmentValues[4];
        var tokenParam = segmentValues[5];

        if (!Guid.TryParse(userIdStr, out var userId)) 
        {
            return ResultDto.Fail($"Cannot process AppLink for action '{action}' because format is unexpected : UserId is not valid.", 1);
        }

        // Same flow as the reset-password handler, ending on the email-validated page.
        App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            await IoC.Resolve<INavigationService>().GoToAsync($"//EmailValidatedPage?UserIdParam={userId:D}&TokenParam={tokenParam}", true);
        });

        return ResultDto.Success();
    }
}
