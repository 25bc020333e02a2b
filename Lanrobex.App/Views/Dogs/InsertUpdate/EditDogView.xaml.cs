/*
 * Code-behind for a dog-editing view: tapping the photo opens an image cropper hosted on the
 * enclosing page, and each crop result is handed to the bound view model; failures while opening
 * the cropper go to the exception service.
 */
using System;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
[XamlFilePath("Views\\Dogs\\InsertUpdate\\EditDogView.xaml")]
public partial class EditDogView : ContentView
{
    /// <summary>
    /// Re-read from BindingContext on every access; null when the context is another type.
    /// </summary>
    public EditDogViewModel ViewModel => BindingContext as EditDogViewModel;
    
    public EditDogView()
    {
        InitializeComponent();
    }

    #region Methods

    private async void Photo_Tapped(object sender, EventArgs e)
    {
        try
        {
            // Maximum crop size comes from the view model's constants.
            Controls.ImageCropper.Show(1, 1, EditDogViewModel.PhotoMaxCropedWidth, EditDogViewModel.PhotoMaxCropedHeight, cropResult => { ViewModel.SetNewPhotoAsync(cropResult); }, this.GetParentPage());
        }
        catch (Exception exception)
        {
            await TinyIoC.IoC.Resolve<Services.Exceptions.IExceptionService>().HandleExceptionAsync(exception);
        }
    }

    #endregion
}
