// Stand-in for Microsoft.Maui.Media.MediaPicker (MAUI Essentials): no camera or gallery here; the picker
// answers as a user who cancels (null).
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.Media
{
    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => Task.FromResult<FileResult>(null);

        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => Task.FromResult<FileResult>(null);
    }
}
