/*
 * Code-behind for a MAUI page whose buttons demonstrate modal dialogs, page navigation and loading
 * popups, resolving each service from the IoC container when it is used. The view model comes from
 * BindingContext and is initialised again each time the page appears. The back button hands its
 * outcome to the dialog service's close-app interception.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Exercices;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Import;
using Lanrobex.App.Views.Clients.InsertUpdate;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;
using System.Windows.Input;
using static Lanrobex.App.Extensions.PageExtension;
using static Lanrobex.App.ViewModels.Shared.PopupLoadingViewModel;

namespace Lanrobex.App.Views.Exercices;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExercicesPage : ContentPage
{
    /// <summary>
    /// Evaluated on every access with 'as', so it is null unless BindingContext currently holds an
    /// ExercicesViewModel.
    /// </summary>
    private ExercicesViewModel ViewModel => BindingContext as ExercicesViewModel;

    public ExercicesPage()
    {
        InitializeComponent();

        // Registered once in the constructor but run on each appearance, so InitializeAsync(false)
        // repeats whenever the page returns to view.
        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync(false));
    }

    protected override bool OnBackButtonPressed()
    {
        // The base result is discarded; whether the press is consumed is decided only by the
        // dialog service below.
        base.OnBackButtonPressed();

        return IoC.Resolve<IDialogService>().InterceptOnBackButtonPressedCloseApp();
    }

    private async void Button1_Clicked(object sender, EventArgs e)
    {
        // The OK/Cancel outcome is interpolated into the second dialog, so that dialog opens only
        // after this one is closed.
        var okcancel = await DialogService.ShowModalOkCancelAsync(
            Resources_Strings.DeleteAccount_Completed,
            Resources_Strings.DeleteAccount_CompletedMessage,
            null,
            null,
            null,
            null,
            ResourceHelper.GetImageSource("undraw_departing_re_mlq3.png"),
            ButtonStyleEnum.Normal);

        await DialogService.ShowModalOkAsync("You have clicked", $"You have clicked the button {okcancel}",
            null,
            null,
            ResourceHelper.GetImageSource("undraw_departing_re_mlq3.png"));
    }

    /// <summary>
    /// Resolved on each access instead of being cached in a field.
    /// </summary>
    public IDialogService DialogService => IoC.Resolve<IDialogService>();

    private async void Button2_Clicked(object sender, EventArgs e)
    {
        await DialogService.ShowModalOkAsync(
            Resources_Strings.DeleteAccount_Completed,
            Resources_Strings.DeleteAccount_CompletedMessage,
            null,
            null,
            ResourceHelper.GetImageSource("undraw_departing_re_mlq3.png"));
    }

    private async void Button3_Clicked(object sender, EventArgs e)
    {
        await DialogService.ShowModalOkAsync(
            Resources_Strings.DeleteAccount_Completed,
            Resources_Strings.DeleteAccount_CompletedMessage,
            null,
            null,
            null);
    }

    private async void Button_Clicked_1(object sender, EventArgs e)
    {
        await IoC.Resolve<INavigationService>().PushAsync(new CreateClientPage());
    }

    private async void Button_Clicked_Import(object sender, EventArgs e)
    {
        // Awaits until ImportPage completes with an OKCancelEnum value.
        var result = await IoC.Resolve<INavigationService>().PushWithResultAsync<OKCancelEnum>(new ImportPage());
    }

    private async void Button_Clicked4(object sender, EventArgs e)
    {
        // This handler shows and removes the popup itself: it is shown here, held for 3000 ms,
        // then removed.
        var popup = await DialogService.ShowPopupLoadingAsync(new PopupLoadingViewModel()
        {
            MessageTitle = "Waiting 3 seconds !"
        });

        await Task.Delay(3000);

        await popup.RemovePopupPageSafeAsync(true);
    }

    private async void Button_Clicked5(object sender, EventArgs e)
    {
        // Unlike Button_Clicked4, the service shows the popup, runs the delegate and removes the
        // popup around it.
        await DialogService.ExecuteWithPopupLoadingAsync(async () =>
       {
           await Task.Delay(3000);
       }, new PopupLoadingViewModel()
       {
           MessageTitle = "Waiting 3 seconds !",
           ImageSource = ResourceHelper.GetImageSource("undraw_dog_walking_re_l61p.png")
       });
    }

    private async void Button_Clicked6(object sender, EventArgs e)
    {
        // This overload passes back the delegate's return value, here the string "255", which is
        // then shown as "Result : 255".
        var result = await DialogService.ExecuteWithPopupLoadingAsync(async () =>
       {
           await Task.Delay(3000);

           return await Task.FromResult("255");
       }, new PopupLoadingViewModel()
       {
           MessageTitle = "Waiting 3 seconds !",
           ImageSource = ResourceHelper.GetImageSource("undraw_dog_walking_re_l61p.png")
       });

        await DialogService.ShowModalOkAsync("Completed", "Result : " + result);
    }

    private void Button_Clicked(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// A new AsyncRelayCommand is created each time the property is read, so every binding that
    /// reads it gets a separate instance.
    /// </summary>
    public ICommand ClickedCommand => new AsyncRelayCommand(async () =>
                {
                    await DialogService.ShowModalOkAsync("WAH", "Clicked !");
                });

}
