using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A full page loading view: an activity indicator, the message and the image of its view model.
/// </summary>
public class _LoadingView : ContentView
{
    /// <summary>
    /// Each view creates its own view model; callers set the image and message through this
    /// property.
    /// </summary>
    public PopupLoadingViewModel ViewModel { get; } = new PopupLoadingViewModel();

    public _LoadingView()
    {
        var activityIndicator = new ActivityIndicator { IsRunning = true };

        var image = new Image();
        image.SetBinding(Image.SourceProperty, new Binding(nameof(PopupLoadingViewModel.ImageSource)));

        var messageLabel = new Label();
        messageLabel.SetBinding(Label.TextProperty, new Binding(nameof(PopupLoadingViewModel.MessageTitle)));

        // The BindingContext is set on the inner layout, so the bindings resolve to ViewModel
        // whatever BindingContext the host page gives this view.
        Content = new VerticalStackLayout
        {
            BindingContext = ViewModel,
            Children = { image, activityIndicator, messageLabel }
        };
    }
}
