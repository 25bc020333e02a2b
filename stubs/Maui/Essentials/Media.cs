// Stand-in for Microsoft.Maui.Media.MediaPicker (MAUI Essentials): no camera or gallery here; taking or picking a
// photo answers, as FilePicker does, with the file LANROBEX_PICKED_FILE names, else as a user who cancels (null).
using Microsoft.Maui.Storage;

namespace Microsoft.Maui.Media
{
    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public static class MediaPicker
    {
        /// <summary>
        /// Options ignored; MAUI opens the camera.
        /// </summary>
        public static Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => FilePicker.PickNamedFileAsync();

        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => FilePicker.PickNamedFileAsync();
    }
}
