// Stand-in for Microsoft.Maui.Devices.Sensors (MAUI Essentials): geocoding finds only the addresses a run names in
// Geocoding.KnownAddresses (no geocoder here), filled from LANROBEX_KNOWN_PLACES ("address=latitude,longitude|...").
using System.Globalization;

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

        /// <summary>Reads the places the run names in LANROBEX_KNOWN_PLACES: "address=latitude,longitude" entries separated by '|'.</summary>
        static Geocoding()
        {
            foreach (var entry in (Environment.GetEnvironmentVariable("LANROBEX_KNOWN_PLACES") ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                int at = entry.LastIndexOf('=');
                var numbers = entry[(at + 1)..].Split(',');
                if (at <= 0 || numbers.Length != 2)
                    throw new FormatException($"LANROBEX_KNOWN_PLACES: \"{entry}\" is not address=latitude,longitude");
                KnownAddresses[entry[..at].Trim()] = new Location(double.Parse(numbers[0], CultureInfo.InvariantCulture), double.Parse(numbers[1], CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// This returns at most one location per address, where a platform geocoder may return
        /// several.
        /// </summary>
        sealed class NoGeocoding : IGeocoding
        {
            // An address matches a known one written with other commas, spaces or case, as a geocoder reads them
            public Task<IEnumerable<Location>> GetLocationsAsync(string address) =>
                Task.FromResult(KnownAddresses.Where(o => Words(o.Key) == Words(address)).Select(o => o.Value).Take(1));

            static string Words(string address) => string.Join(' ', (address ?? "").ToLowerInvariant().Split([' ', ','], StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
