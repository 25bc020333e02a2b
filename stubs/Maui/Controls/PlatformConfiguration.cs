// Stand-in for Microsoft.Maui.Controls.PlatformConfiguration and Microsoft.Maui.Platform (MAUI is not served here):
// platform-specific settings are kept as values; there is no platform to apply them to.
namespace Microsoft.Maui.Controls
{
    public interface IConfigPlatform { }

    public interface IPlatformElementConfiguration<out TPlatform, out TElement> : IConfigElement<TElement>
        where TPlatform : IConfigPlatform where TElement : Element
    {
    }

    public interface IConfigElement<out T> where T : Element
    {
        T Element { get; }
    }

    public static class PlatformConfigurationExtensions
    {
        /// <summary>
        /// Each call builds a new configuration object that holds only the element. MAUI instead
        /// keeps a registry on the element and returns the same configuration for a platform every
        /// time.
        /// </summary>
        public static IPlatformElementConfiguration<TPlatform, TElement> On<TPlatform, TElement>(this TElement element)
            where TPlatform : IConfigPlatform where TElement : Element
            => new PlatformElementConfiguration<TPlatform, TElement>(element);

        sealed class PlatformElementConfiguration<TPlatform, TElement> : IPlatformElementConfiguration<TPlatform, TElement>
            where TPlatform : IConfigPlatform where TElement : Element
        {
            public PlatformElementConfiguration(TElement element) => Element = element;
            public TElement Element { get; }
        }
    }
}

namespace Microsoft.Maui.Controls.PlatformConfiguration
{
    public sealed class Android : IConfigPlatform { }
    public sealed class iOS : IConfigPlatform { }
    public sealed class Windows : IConfigPlatform { }
    public sealed class macOS : IConfigPlatform { }
    public sealed class Tizen : IConfigPlatform { }
}

namespace Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific
{
    public enum WindowSoftInputModeAdjust { Pan, Resize, Unspecified }
}

namespace Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific
{
    public enum UIModalPresentationStyle { FullScreen, FormSheet, Automatic, OverFullScreen, PageSheet }
}

namespace Microsoft.Maui.Platform
{
    /// <summary>Platform-view helpers of MAUI; there are no platform views here.</summary>
    public static class ElementExtensions
    {
    }
}
