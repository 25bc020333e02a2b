/*
 * Lets the user choose between the camera and the photo library from an action sheet, obtains a
 * photo, and pushes a cropping page for it through the navigation service. The static Show
 * switches to a dispatcher, builds a view model holding the aspect ratio, size limits and success
 * callback, and starts the instance Show. That view model is the shared state: it supplies the
 * sheet and picker titles, receives the chosen FileResult, and its Failure callback runs when no
 * photo is obtained.
 */
using System;
using System.Threading.Tasks;
using Lanrobex.App.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Services.Navigation;

namespace Lanrobex.App.Controls
{
    public class ImageCropper
    {
        private readonly ImageCropperViewModel viewModel;

        public ImageCropper(int aspectRatioX, int aspectRatioY, int maxCroppedWidth, int maxCroppedHeight, Action<ImageCropperResult> successAction)
            : this(new ImageCropperViewModel(aspectRatioX, aspectRatioY, maxCroppedWidth, maxCroppedHeight, successAction))
        {
        }

        public ImageCropper(ImageCropperViewModel viewModel)
        {
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
        }

        /// <summary>
        /// When parentPage is null, the app's dispatcher and main page are used instead. The task
        /// from DispatchAsync is not awaited, so this returns without waiting for the picker or the
        /// cropper.
        /// </summary>
        public static void Show(int aspectRatioX, int aspectRatioY, int maxCroppedWidth, int maxCroppedHeight, Action<ImageCropperResult> successAction, Page parentPage)
        {
            (parentPage?.Dispatcher ?? App.CurrentApp.Dispatcher).DispatchAsync(() =>
            {
                new ImageCropper(aspectRatioX, aspectRatioY, maxCroppedWidth, maxCroppedHeight, successAction).Show(parentPage ?? App.CurrentApp.MainPage);
            });
        }

        public async Task Show(Page parentPage)
        {
            FileResult fileResult = await AskAndGetPhotoAsync(parentPage);
            // A null result covers cancelling, an unsupported feature, missing permissions and any
            // other exception, because AskAndGetPhotoAsync returns null in each of these cases
            // after showing any alert.
            if (fileResult == null)
            {
                viewModel.Failure?.Invoke();
                return;
            }

            // The photo is stored on the view model before the page is built from that same
            // instance, so the page receives it through the shared object.
            viewModel.FileResult = fileResult;
            ImageCropperPage cropperPage = new ImageCropperPage(viewModel);
            await IoC.Resolve<INavigationService>().PushAsync(cropperPage, true);
        }

        public async Task<FileResult> AskAndGetPhotoAsync(Page page)
        {
            try
            {
                string action = await page.DisplayActionSheet(
                    viewModel.SelectSourceTitle,
                    viewModel.CancelButtonTitle,
                    null,
                    viewModel.TakePhotoTitle,
                    viewModel.PhotoLibraryTitle);

                // Pressing the cancel button or dismissing the sheet yields a value that matches
                // neither title, so null is returned and the caller treats it as failure.
                if (action != viewModel.TakePhotoTitle && action != viewModel.PhotoLibraryTitle)
                {
                    return null;
                }

                FileResult result;
                if (action == viewModel.TakePhotoTitle)
                {
                    result = await MediaPicker.CapturePhotoAsync(
                        new MediaPickerOptions
                        {
                            Title = viewModel.TakePhotoTitle
                        });
                }
                else if (action == viewModel.PhotoLibraryTitle)
                {
                    result = await MediaPicker.PickPhotoAsync(
                        new MediaPickerOptions
                        {
                            Title = viewModel.PhotoLibraryTitle
                        });
                }
                else
                {
                    throw new Exception("Unexpected selection made in picker");
                }

                return result;
            }
            catch (FeatureNotSupportedException)
            {
                await page.DisplayAlert("Error", "Feature is not supported on the device.", "OK");
                return null;
            }
            catch (PermissionException)
            {
                await page.DisplayAlert("Error", "Permissions not granted", "OK");
                return null;
            }
            catch (Exception ex)
            {
                await page.DisplayAlert("ImageCropper threw an error", ex.Message, "OK");
                return null;
            }
        }
    }

    /// <summary>
    /// Carries the cropped image, encoded as a Base64 string, to the success callback.
    /// </summary>
    public class ImageCropperResult
    {
        public ImageCropperResult(string imageBase64)
        {
            ImageBase64 = imageBase64;
        }

        public string ImageBase64 { get; set; }
    }
}
