// Stand-in for Microsoft.Maui.Controls.Maps / Microsoft.Maui.Maps (not served here): registering maps on the app
// builder (MauiProgram calls UseMauiMaps), the map control and pin the clients map derives from, and the map span
// its behaviour moves to. No map is drawn: moving to a region only records it as the visible region.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Maps;

namespace Microsoft.Maui.Maps
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseMauiMaps(this MauiAppBuilder builder) => builder;
    }

    /// <summary>A region of the map: a center and its extent in degrees.</summary>
    public class MapSpan
    {
        public MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Location Center { get; }

        public double LatitudeDegrees { get; }

        public double LongitudeDegrees { get; }
    }
}

namespace Microsoft.Maui.Controls.Maps
{
    public class Map : View
    {
        /// <summary>The region last moved to.</summary>
        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan;
        }
    }

    public class Pin : Element
    {
        public static readonly BindableProperty LocationProperty = BindableProperty.Create(nameof(Location), typeof(Location), typeof(Pin));
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin));
        public static readonly BindableProperty AddressProperty = BindableProperty.Create(nameof(Address), typeof(string), typeof(Pin));

        public Location Location { get => (Location)GetValue(LocationProperty); set => SetValue(LocationProperty, value); }
        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public string Address { get => (string)GetValue(AddressProperty); set => SetValue(AddressProperty, value); }
    }
}
