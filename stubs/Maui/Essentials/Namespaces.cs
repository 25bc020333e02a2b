// Stand-in for Microsoft.Maui.Accessibility and Microsoft.Maui.Authentication (MAUI Essentials): a MAUI project
// gets both namespaces as implicit global usings; the app calls nothing in them, so each holds one empty type.
namespace Microsoft.Maui.Accessibility
{
    /// <summary>
    /// Empty here; MAUI's has Announce.
    /// </summary>
    public static class SemanticScreenReader
    {
    }
}

namespace Microsoft.Maui.Authentication
{
    public static class WebAuthenticator
    {
    }
}
