// Stand-in for Microsoft.Maui.ApplicationModel (MAUI Essentials): the main thread runs the action at once (there
// is no UI thread here); AppInfo names this build; VersionTracking keeps its history in Preferences; Launcher,
// Browser and Map complete as the device's app would and print one line with what they were handed.
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.ApplicationModel
{
    public enum AppTheme
    {
        Unspecified,
        Light,
        Dark,
    }

    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted,
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message)
            : base(message)
        {
        }
    }

    public static class MainThread
    {
        /// <summary>Posts the action, as the platform posts it to its UI loop: it runs after the caller's current work (here on the thread pool).</summary>
        public static void BeginInvokeOnMainThread(Action action) => Task.Run(action);
    }

    public interface IAppInfo
    {
        string Name { get; }

        string VersionString { get; }

        string BuildString { get; }
    }

    public static class AppInfo
    {
        public static IAppInfo Current { get; } = new LanrobexAppInfo();

        public static string Name => Current.Name;

        public static string VersionString => Current.VersionString;

        public static string BuildString => Current.BuildString;

        sealed class LanrobexAppInfo : IAppInfo
        {
            public string Name => "Lanrobex";

            public string VersionString => "1.0.0";

            public string BuildString => "1";
        }
    }

    public static class VersionTracking
    {
        const string VersionsKey = "VersionTracking.Versions";

        static bool isFirstLaunchEver;

        /// <summary>Records this launch's version; the first launch ever is the one that found no history.</summary>
        public static void Track()
        {
            var versions = Preferences.Get(VersionsKey, null);
            isFirstLaunchEver = string.IsNullOrEmpty(versions);
            var history = string.IsNullOrEmpty(versions) ? new List<string>() : versions.Split('|').ToList();
            if (!history.Contains(AppInfo.VersionString))
            {
                history.Add(AppInfo.VersionString);
                Preferences.Set(VersionsKey, string.Join("|", history));
            }
        }

        public static bool IsFirstLaunchEver => isFirstLaunchEver;
    }

    public class OpenFileRequest
    {
        public string Title { get; set; }

        public ReadOnlyFile File { get; set; }
    }

    public static class Launcher
    {
        public static Task<bool> OpenAsync(Uri uri) => Opened($"[launcher] {uri}");

        public static Task<bool> OpenAsync(OpenFileRequest request) => Opened($"[launcher] {request.File?.FullPath}");

        public static Task<bool> TryOpenAsync(Uri uri) => OpenAsync(uri);

        internal static Task<bool> Opened(string line)
        {
            Console.WriteLine(line);
            return Task.FromResult(true);
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External,
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode) => Launcher.Opened($"[browser] {uri}");
    }

    public enum NavigationMode
    {
        None,
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }

        public NavigationMode NavigationMode { get; set; }
    }

    public interface IMap
    {
        Task OpenAsync(Microsoft.Maui.Devices.Sensors.Location location, MapLaunchOptions options);
    }

    public static class Map
    {
        public static IMap Default { get; } = new NoMap();

        sealed class NoMap : IMap
        {
            public Task OpenAsync(Microsoft.Maui.Devices.Sensors.Location location, MapLaunchOptions options) => Launcher.Opened($"[map] {options?.Name} {location?.Latitude} {location?.Longitude}");
        }
    }
}
