/*
 * Analytic event kinds; each DbCode holds the readable event name that GetDbCode returns and
 * ConvertFromDbCodeSafe matches exactly.
 */
namespace Lanrobex.Domain.Enum;

public enum AnalyticEventEnum
{
    [DbCode("Application Started")]
    ApplicationStarted,

    [DbCode("Login Completed")]
    LoginCompleted,

    [DbCode("Notification Token Refreshed")]
    NotificationTokenRefreshed,

    [DbCode("AppLink Received")]
    AppLinkReceived,

    [DbCode("Page opened")]
    PageOpened,

    [DbCode("Go to pricing")]
    GoToPricing,
}
