// Stand-in for Microsoft.Maui.Devices.Sensors (MAUI Essentials): geocoding finds nothing here (no geocoder).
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

        sealed class NoGeocoding : IGeocoding
        {
            public Task<IEnumerable<Location>> GetLocationsAsync(string address) => Task.FromResult(Enumerable.Empty<Location>());
        }
    }
}
