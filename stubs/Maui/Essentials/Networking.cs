// Stand-in for Microsoft.Maui.Networking.Connectivity (MAUI Essentials): the device is always on the internet.
namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Unknown = 0,
        Internet = 4,
    }

    public interface IConnectivity
    {
        NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        public static IConnectivity Current { get; } = new AlwaysOnline();

        public static NetworkAccess NetworkAccess => Current.NetworkAccess;

        sealed class AlwaysOnline : IConnectivity
        {
            /// <summary>
            /// Fixed at Internet, where MAUI reports the device's real state.
            /// </summary>
            public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        }
    }
}
