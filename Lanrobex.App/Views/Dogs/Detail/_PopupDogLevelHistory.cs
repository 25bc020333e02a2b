using Lanrobex.App.ViewModels.Dogs.Detail;
using Mopups.Pages;

namespace Lanrobex.App.Views.Dogs.Detail;

/// <summary>
/// A popup showing the history of the levels of a dog (PopupDogLevelHistoryViewModel, initialized by the caller).
/// </summary>
public class _PopupDogLevelHistory : PopupPage
{
    /// <summary>
    /// Null when BindingContext is not a PopupDogLevelHistoryViewModel.
    /// </summary>
    public PopupDogLevelHistoryViewModel ViewModel => BindingContext as PopupDogLevelHistoryViewModel;

    public _PopupDogLevelHistory(PopupDogLevelHistoryViewModel viewModel)
    {
        BindingContext = viewModel;
        CloseWhenBackgroundIsClicked = true;

        var closeButton = new Button();
        // The path resolves against the view model set above, so this button runs its
        // CloseCommand.
        closeButton.SetBinding(Button.CommandProperty, nameof(PopupDogLevelHistoryViewModel.CloseCommand));

        Content = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center, Children = { closeButton } };
    }
}
