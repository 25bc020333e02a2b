/*
 * Holds the settings an image cropper needs (aspect ratio, button and title texts, the chosen
 * file) and turns the cropped result into base64 PNG text. Save decodes the cropped stream and
 * shrinks it to fit the maximum width and height while keeping its proportions. It then passes the
 * encoded text to the success action given at construction. A stream that can't be decoded calls
 * Failure instead.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using SkiaSharp;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// View model of the ImageCropper and its ImageCropperPage: the photo chosen, the crop ratio, and the saving
    /// of the cropped image (scaled down to the maximum size) as base64.
    /// </summary>
    public class ImageCropperViewModel : ViewModelBase
    {
        private readonly int maxCroppedWidth;
        private readonly int maxCroppedHeight;
        private readonly Action<ImageCropperResult> successAction;

        public ImageCropperViewModel(int aspectRatioX, int aspectRatioY, int maxCroppedWidth, int maxCroppedHeight, Action<ImageCropperResult> successAction)
        {
            AspectRatioX = aspectRatioX;
            AspectRatioY = aspectRatioY;
            this.maxCroppedWidth = maxCroppedWidth;
            this.maxCroppedHeight = maxCroppedHeight;
            this.successAction = successAction;
        }

        public int AspectRatioX { get; }

        public int AspectRatioY { get; }

        public FileResult FileResult { get; set; }

        /// <summary>
        /// Called when no photo could be chosen.
        /// </summary>
        public Action Failure { get; set; }

        public string PageTitle => Resources_Strings.ImageCropper_PageTitle;

        public string SelectSourceTitle => Resources_Strings.ImageCropper_SelectSourceTitle;

        public string TakePhotoTitle => Resources_Strings.ImageCropper_TakePhotoTitle;

        public string PhotoLibraryTitle => Resources_Strings.ImageCropper_PhotoLibraryTitle;

        public string CancelButtonTitle => Resources_Strings.Generic_Cancel;

        public string CropMenuCropButtonTitle => Resources_Strings.ImageCropper_CropMenuCropButtonTitle;

        public ICommand GoBackCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                await NavigationService.PopAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// Scales the cropped image down to the maximum size and hands it as base64 to the success action.
        /// </summary>
        public Task Save(Stream croppedImageStream)
        {
            // Decode yields null for data it can't read, which is the only case where Save calls
            // Failure.
            using var bitmap = SKBitmap.Decode(croppedImageStream);
            if (bitmap == null)
            {
                Failure?.Invoke();
                return Task.CompletedTask;
            }

            // One scale fits both limits and is capped at 1, so images are never enlarged.
            // Example: 1600x900 with limits 800x600 gives min(0.5, 0.667) = 0.5, so the result is
            // 800x450.
            var scale = Math.Min(1d, Math.Min((double)maxCroppedWidth / bitmap.Width, (double)maxCroppedHeight / bitmap.Height));
            // Rounding can reach zero for very thin images, e.g. 4000x1 scaled by 0.025 gives a
            // height of 0, so each side is kept at least 1.
            var width = Math.Max(1, (int)Math.Round(bitmap.Width * scale));
            var height = Math.Max(1, (int)Math.Round(bitmap.Height * scale));

            // At scale 1 the bitmap is copied unchanged instead of resampled.
            using var resized = scale < 1 ? bitmap.Resize(new SKImageInfo(width, height), SKFilterQuality.High) : bitmap.Copy();
            using var image = SKImage.FromBitmap(resized);
            using var data = image.Encode(SKEncodedImageFormat.Png, 100);

            // With no success action the encoded image is simply dropped.
            successAction?.Invoke(new ImageCropperResult(Convert.ToBase64String(data.ToArray())));
            return Task.CompletedTask;
        }
    }
}
