// Stand-in for Microsoft.Maui.Devices (MAUI Essentials): the device is an Android phone (the app's only head),
// with a fixed portrait main display.
namespace Microsoft.Maui.Devices
{
    /// <summary>
    /// Platform and idiom values compare by their name, ordinally; DeviceInfo and DeviceDisplay
    /// return fixed values.
    /// </summary>
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new("Android");
        public static DevicePlatform iOS { get; } = new("iOS");
        public static DevicePlatform MacCatalyst { get; } = new("MacCatalyst");
        public static DevicePlatform WinUI { get; } = new("WinUI");

        public bool Equals(DevicePlatform other) => string.Equals(name, other.name, StringComparison.Ordinal);
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string name;

        DeviceIdiom(string name) => this.name = name;

        /// <summary>
        /// Phone is the only idiom in this stub, while MAUI's DeviceIdiom also offers Tablet,
        /// Desktop, TV, Watch and Unknown.
        /// </summary>
        public static DeviceIdiom Phone { get; } = new("Phone");

        public bool Equals(DeviceIdiom other) => string.Equals(name, other.name, StringComparison.Ordinal);
        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? string.Empty;

        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public class DisplayInfoChangedEventArgs : EventArgs
    {
        public DisplayInfoChangedEventArgs(DisplayInfo displayInfo) => DisplayInfo = displayInfo;

        public DisplayInfo DisplayInfo { get; }
    }

    public interface IDeviceDisplay
    {
        DisplayInfo MainDisplayInfo { get; }

        event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
    }

    public static class DeviceDisplay
    {
        public static IDeviceDisplay Current { get; } = new FixedDeviceDisplay();

        public static DisplayInfo MainDisplayInfo => Current.MainDisplayInfo;

        /// <summary>A 1080x2340 pixel phone screen at density 2.75 that never rotates.</summary>
        sealed class FixedDeviceDisplay : IDeviceDisplay
        {
            public DisplayInfo MainDisplayInfo { get; } = new(1080, 2340, 2.75);

            /// <summary>
            /// Nothing raises this event in this stub, unlike MAUI, which raises it when the main
            /// display changes, such as on rotation.
            /// </summary>
            public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
        }
    }
}
