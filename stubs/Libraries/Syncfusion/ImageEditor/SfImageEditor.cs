// Stand-in for Syncfusion.Maui.ImageEditor (not served here): the editor the image cropper page names. No image
// processing here: crop/rotate edits are not applied, and the saved image is the source image as loaded.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace Syncfusion.Maui.ImageEditor
{
    public class SfImageEditor : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(SfImageEditor), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SfImageEditor)bindable).ImageLoaded?.Invoke(bindable, EventArgs.Empty));

        /// <summary>Raised once the source image is loaded.</summary>
        public event EventHandler ImageLoaded;

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public void Crop(double widthRatio, double heightRatio)
        {
        }

        public void Rotate()
        {
        }

        public void CancelEdits()
        {
        }

        public void SaveEdits()
        {
        }

        /// <summary>The edited image: here the source image's stream, unedited.</summary>
        public async Task<Stream> GetImageStream()
        {
            if (Source is StreamImageSource streamSource && streamSource.Stream is not null)
            {
                return await streamSource.Stream(CancellationToken.None);
            }
            if (Source is FileImageSource fileSource && File.Exists(fileSource.File))
            {
                return File.OpenRead(fileSource.File);
            }
            return null;
        }
    }
}
