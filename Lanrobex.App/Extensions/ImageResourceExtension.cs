using Lanrobex.App.Helpers;

namespace Lanrobex.App.Extensions;

/// <summary>
/// XAML markup extension giving the image of the app's resources named by <see cref="Source"/>
/// ({extensions:ImageResource Source=name.png}).
/// </summary>
[ContentProperty(nameof(Source))]
public class ImageResourceExtension : IMarkupExtension<ImageSource>
{
    public string Source { get; set; }

    public ImageSource ProvideValue(IServiceProvider serviceProvider)
    {
        // A null Source gives no image instead of a file image with no name.
        return Source is null ? null : ResourceHelper.GetImageSource(Source);
    }

    /// <summary>
    /// Non-generic member of the interface, used by untyped XAML callers.
    /// </summary>
    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
}
