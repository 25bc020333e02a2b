// Stand-in for Microsoft.Maui.Devices.Sensors (MAUI Essentials): geocoding finds only the addresses a run names in
// Geocoding.KnownAddresses (no geocoder here).
namespace Microsoft.Maui.Devices.Sensors
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public interface IGeocoding
    {
        Task<IEnumerable<Location>> GetLocationsAsync(string address);
    }

    public static class Geocoding
    {
        public static IGeocoding Default { get; } = new NoGeocoding();

        /// <summary>The places this device's geocoder knows, by address (none unless a run names some).</summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, Location> KnownAddresses { get; } = new();

        sealed class NoGeocoding : IGeocoding
        {
            public Task<IEnumerable<Location>> GetLocationsAsync(string address) =>
                Task.FromResult(KnownAddresses.TryGetValue(address, out var location) ? new[] { location } : Enumerable.Empty<Location>());
        }
    }
}
