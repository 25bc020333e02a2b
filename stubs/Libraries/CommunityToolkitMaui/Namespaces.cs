// Stand-in for the CommunityToolkit.Maui namespaces (not served here) that the app imports without naming any of
// their types from C#.
namespace CommunityToolkit.Maui
{
    internal static class NamespaceMarker { }
}

namespace CommunityToolkit.Maui.Core.Extensions
{
    internal static class NamespaceMarker { }
}

namespace CommunityToolkit.Maui.Extensions
{
    internal static class NamespaceMarker { }
}

namespace CommunityToolkit.Maui.Views
{
    internal static class NamespaceMarker { }
}

namespace CommunityToolkit.Maui.Layouts
{
    internal static class NamespaceMarker { }
}

namespace CommunityToolkit.Maui.ImageSources
{
    internal static class NamespaceMarker { }
}
