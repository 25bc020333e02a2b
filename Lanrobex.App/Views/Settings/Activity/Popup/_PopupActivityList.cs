/*
 * Shows a popup with OK and Cancel buttons bound to a caller-supplied PopupActivityListViewModel.
 * Callers await PopupClosedTask, which completes with the view model's Result when the popup
 * disappears.
 */
using Lanrobex.App.ViewModels.Settings.Activity.Popup;
using Lanrobex.Domain.Enum;
using Mopups.Pages;

namespace Lanrobex.App.Views.Settings.Activity.Popup;

/// <summary>
/// A popup listing activities to choose from (PopupActivityListViewModel); PopupClosedTask gives OK when the choice is validated.
/// </summary>
public class _PopupActivityList : PopupPage
{
    private readonly TaskCompletionSource<OKCancelEnum> _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();

    public PopupActivityListViewModel ViewModel => BindingContext as PopupActivityListViewModel;

    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

    public _PopupActivityList(PopupActivityListViewModel viewModel)
    {
        BindingContext = viewModel;

        var okButton = new Button();
        okButton.SetBinding(Button.CommandProperty, nameof(PopupActivityListViewModel.OkCommand));

        var cancelButton = new Button();
        cancelButton.SetBinding(Button.CommandProperty, nameof(PopupActivityListViewModel.CancelCommand));

        Content = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Children = { new HorizontalStackLayout { Spacing = 20, Children = { okButton, cancelButton } } }
        };
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // TrySetResult only takes effect once, so the result read at the first disappearance is
        // the one callers see.
        _taskCompletionSource.TrySetResult(ViewModel.Result);
    }

    /// <summary>
    /// A tap on the background runs CancelCommand, and returning false keeps the popup library from
    /// removing the page on its own.
    /// </summary>
    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        return false;
    }

    /// <summary>
    /// Back also runs CancelCommand, and returning true stops the default back handling.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        return true;
    }
}
