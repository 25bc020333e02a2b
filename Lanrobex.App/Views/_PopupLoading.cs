using Lanrobex.App.ViewModels.Shared;
using Mopups.Pages;

namespace Lanrobex.App.Views;

/// <summary>
/// The loading popup shown while a task runs (DialogService.ShowPopupLoadingAsync): an activity indicator, the message and the image of its view model.
/// </summary>
public class _PopupLoading : PopupPage
{
    /// <summary>
    /// This is null if BindingContext is replaced by something other than a PopupLoadingViewModel.
    /// </summary>
    public PopupLoadingViewModel ViewModel => BindingContext as PopupLoadingViewModel;

    public _PopupLoading(PopupLoadingViewModel viewModel)
    {
        BindingContext = viewModel;
        // A background tap never closes the loading popup. It only goes when the code that showed
        // it removes it.
        CloseWhenBackgroundIsClicked = false;

        var image = new Image { HeightRequest = 150 };
        image.SetBinding(Image.SourceProperty, nameof(PopupLoadingViewModel.ImageSource));

        var messageLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
        messageLabel.SetBinding(Label.TextProperty, nameof(PopupLoadingViewModel.MessageTitle));

        Content = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Spacing = 20,
            Children = { image, new ActivityIndicator { IsRunning = true }, messageLabel }
        };
    }

    /// <summary>
    /// Returning true consumes the back button, so neither the popup nor the page below is closed.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // The loading can't be cancelled.
        return true;
    }
}
