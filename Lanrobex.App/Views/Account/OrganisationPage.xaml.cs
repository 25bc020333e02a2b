/*
 * Backs an account page that awaits a ChangedEnum: Result reads the bound view model's value, and
 * initialization is queued through ExecuteWithTrackingOnFirstAppearance. A command opens an image
 * cropper whose result goes to the view model; exceptions thrown while showing the cropper go to
 * the exception service.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Account;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls.Xaml;
using System.Windows.Input;
using IoC = Lanrobex.App.TinyIoC.IoC;

namespace Lanrobex.App.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrganisationPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    /// <summary>
    /// Null when BindingContext is anything else, so Result and the crop callback would then throw.
    /// </summary>
    public OrganisationViewModel ViewModel
        => BindingContext as OrganisationViewModel;

    public ChangedEnum Result 
        => ViewModel.Result;

    public Page AwaitablePage
        => this;

    public OrganisationPage()
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
    }

    /// <summary>
    /// Each read of this property builds a new AsyncRelayCommand.
    /// </summary>
    public ICommand LogoOrganisationCommand
        => new AsyncRelayCommand(async () =>
        {
            try
            {
                ImageCropper.Show(2, 1, OrganisationViewModel.LogoOrganisationMaxCropedWidth, OrganisationViewModel.LogoOrganisationMaxCropedHeight, cropResult => {

                    // Runs only when the cropper returns a result.
                    ViewModel.SetNewLogoOrganisation(cropResult);

                }, this);
            }
            catch (Exception exception)
            {
                var exceptionService = IoC.Resolve<IExceptionService>();

                await exceptionService.HandleExceptionAsync(exception);
            }
        });
}
