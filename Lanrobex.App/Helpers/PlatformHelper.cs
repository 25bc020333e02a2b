/*
 * Picks a value per platform and reads the system time zones. GetValue tests iOS, WinUI and Mac
 * Catalyst in turn, and any other platform falls to the android value.
 */
namespace Lanrobex.App.Helpers;

public static class PlatformHelper
{
    /// <summary>
    /// Value matching the platform the app runs on.
    /// </summary>
    public static T GetValue<T>(T android, T iOS, T winUI, T macCatalyst)
    {
        if (DeviceInfo.Platform == DevicePlatform.iOS) { return iOS; }
        if (DeviceInfo.Platform == DevicePlatform.WinUI) { return winUI; }
        if (DeviceInfo.Platform == DevicePlatform.MacCatalyst) { return macCatalyst; }
        return android;
    }

    public static IReadOnlyCollection<TimeZoneInfo> GetAllTimeZones()
    {
        return TimeZoneInfo.GetSystemTimeZones();
    }

    public static string GetLocalTimeZoneId()
    {
        return TimeZoneInfo.Local.Id;
    }
}
