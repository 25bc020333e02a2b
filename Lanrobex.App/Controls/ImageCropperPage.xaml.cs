/*
 * Loads the view model's picked file into an image editor and opens a crop frame at the view
 * model's aspect ratio, both after the image loads and after each rotation. When the user
 * confirms, the edited image stream goes to the view model and the page pops. The hardware back
 * button is sent to the view model's go-back command instead.
 */
using System.Windows.Input;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels;
using Lanrobex.App.Services.Exceptions;

namespace Lanrobex.App.Controls;

public partial class ImageCropperPage : ContentPage
{
	public ImageCropperViewModel ViewModel => BindingContext as ImageCropperViewModel;

    public ImageCropperPage(ImageCropperViewModel viewModel)
	{
		BindingContext = viewModel;
		InitializeComponent();

        if (ViewModel.FileResult != null)
        {
            imageEditor.Source = ImageSource.FromStream(async cancelationToken =>
            {
                return await ViewModel.FileResult.OpenReadAsync();
            });
        }

        imageEditor.ImageLoaded += async (sender, args) => 
        {
            // Resumes after the load handler returns, so cropping starts only once loading has
            // finished.
            await Task.Yield();
            imageEditor.Crop(ViewModel.AspectRatioX, ViewModel.AspectRatioY); 
        };
    }

    /// <summary>
    /// A new command is built on each read of this property.
    /// </summary>
    public ICommand RotateCommand => new Command(async () =>
    {
        // Drops the open crop frame before rotating, then opens a new one afterwards.
        imageEditor.CancelEdits();
        imageEditor.Rotate();

        await Task.Delay(200);
        imageEditor.Crop(ViewModel.AspectRatioX, ViewModel.AspectRatioY);
    });

    private async void CropClicked(object sender, EventArgs e)
    {
        var exceptionService = TinyIoC.IoC.Resolve<IExceptionService>();
        try
        {
            // Commits the crop so the stream read next holds the edited image.
            imageEditor.SaveEdits();
            var editStream = await imageEditor.GetImageStream();
            await ViewModel.Save(editStream);
            await TinyIoC.IoC.Resolve<Services.Navigation.INavigationService>().PopAsync(true);
        }
        catch (Exception ex)
        {
            await exceptionService.HandleExceptionAsync(ex);
        }
    }

    protected override bool OnBackButtonPressed()
    {
        CommandHelper.Execute(ViewModel.GoBackCommand);
        // Returning true stops the page's default back navigation.
        return true;
    }
}
