using Lanrobex.App.ViewModels.Account;
using Mopups.Pages;
using static Lanrobex.App.ViewModels.Account.PopUpDeleteAccountViewModel;

namespace Lanrobex.App.Views.Account;

/// <summary>
/// The popup confirming the deletion of the account (PopUpDeleteAccountViewModel); PopupClosedTask gives Confirmed or Canceled.
/// </summary>
public class _PopUpDeleteAccount : PopupPage
{
    private readonly TaskCompletionSource<DeleteAccountResultEnum> _taskCompletionSource = new TaskCompletionSource<DeleteAccountResultEnum>();

    public PopUpDeleteAccountViewModel ViewModel => BindingContext as PopUpDeleteAccountViewModel;

    public Task<DeleteAccountResultEnum> PopupClosedTask => _taskCompletionSource.Task;

    public _PopUpDeleteAccount()
    {
        BindingContext = new PopUpDeleteAccountViewModel();

        var deleteButton = new Button();
        deleteButton.SetBinding(Button.CommandProperty, nameof(PopUpDeleteAccountViewModel.DeleteCommand));

        var cancelButton = new Button();
        cancelButton.SetBinding(Button.CommandProperty, nameof(PopUpDeleteAccountViewModel.CancelCommand));

        Content = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Children = { new HorizontalStackLayout { Spacing = 20, Children = { deleteButton, cancelButton } } }
        };
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _taskCompletionSource.TrySetResult(ViewModel.ResultEnum);
    }

    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        return false;
    }
}
