/*
 * Shows a popup with a close button bound to its own PopupVariableListViewModel. PopupClosedTask
 * completes with true when the popup disappears, whatever closed it.
 */
using Lanrobex.App.ViewModels.Settings.ClosureMessage;
using Mopups.Pages;

namespace Lanrobex.App.Views.Settings.ClosureMessage;

/// <summary>
/// A popup listing the variables a closure message can contain (PopupVariableListViewModel); PopupClosedTask ends when it closes.
/// </summary>
public class _PopupVariableList : PopupPage
{
    private readonly TaskCompletionSource<bool> _taskCompletionSource = new TaskCompletionSource<bool>();

    public PopupVariableListViewModel ViewModel => BindingContext as PopupVariableListViewModel;

    public Task<bool> PopupClosedTask => _taskCompletionSource.Task;

    public _PopupVariableList()
    {
        BindingContext = new PopupVariableListViewModel();

        var closeButton = new Button();
        closeButton.SetBinding(Button.CommandProperty, nameof(PopupVariableListViewModel.CloseCommand));

        Content = new VerticalStackLayout { VerticalOptions = LayoutOptions.Center, Children = { closeButton } };
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // The value is always true, and TrySetResult ignores a second disappearance instead of
        // throwing.
        _taskCompletionSource.TrySetResult(true);
    }

    /// <summary>
    /// A background tap runs CloseCommand, and returning false keeps the popup library from closing
    /// the page itself.
    /// </summary>
    protected override bool OnBackgroundClicked()
    {
        ViewModel.CloseCommand.Execute(null);
        return false;
    }
}
