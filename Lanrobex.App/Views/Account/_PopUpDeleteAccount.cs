/*
 * Builds a confirmation popup in code and turns its closing into an awaitable result. Its controls
 * bind to a PopUpDeleteAccountViewModel that the popup creates itself. The caller awaits
 * PopupClosedTask. When the page disappears, the view model's ResultEnum at that moment completes
 * the task, so the caller receives whatever the cancel or delete commands left in ResultEnum.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Account;
using Lanrobex.Application.Resources;
using Mopups.Pages;
using static Lanrobex.App.ViewModels.Account.PopUpDeleteAccountViewModel;

namespace Lanrobex.App.Views.Account;

/// <summary>
/// The popup confirming the deletion of the account (PopUpDeleteAccountViewModel); PopupClosedTask gives Confirmed or Canceled.
/// </summary>
public class _PopUpDeleteAccount : PopupPage
{
    /// <summary>
    /// Completed from OnDisappearing, its only writer in this class.
    /// </summary>
    private readonly TaskCompletionSource<DeleteAccountResultEnum> _taskCompletionSource = new TaskCompletionSource<DeleteAccountResultEnum>();

    public PopUpDeleteAccountViewModel ViewModel => BindingContext as PopUpDeleteAccountViewModel;

    public Task<DeleteAccountResultEnum> PopupClosedTask => _taskCompletionSource.Task;

    public _PopUpDeleteAccount()
    {
        BindingContext = new PopUpDeleteAccountViewModel();

        var phraseLabel = new Label();
        phraseLabel.SetBinding(Label.TextProperty, nameof(PopUpDeleteAccountViewModel.DeletePhraseLabel));

        var entry = new BorderedEntry { Placeholder = Resources_Strings.DeleteAccount_DeletePhrasePlaceholder };
        entry.SetBinding(BorderedInputView.ValidatableTextProperty, nameof(PopUpDeleteAccountViewModel.ConfirmationPhrase));

        var cancelButton = new Button { Text = Resources_Strings.Generic_Cancel };
        cancelButton.SetBinding(Button.CommandProperty, nameof(PopUpDeleteAccountViewModel.CancelCommand));

        var deleteButton = new Button { Text = Resources_Strings.DeleteAccount_DeleteButtonText };
        deleteButton.SetBinding(Button.CommandProperty, nameof(PopUpDeleteAccountViewModel.DeleteCommand));
        // The delete button is enabled only while the view model reports the typed phrase as
        // valid.
        deleteButton.SetBinding(IsEnabledProperty, nameof(PopUpDeleteAccountViewModel.IsConfirmationPhraseValid));

        Content = new VerticalStackLayout
        {
            VerticalOptions = LayoutOptions.Center,
            Children =
            {
                new Label { Text = Resources_Strings.DeleteAccount_Title },
                new Label { Text = Resources_Strings.DeleteAccount_Body },
                phraseLabel,
                entry,
                new HorizontalStackLayout { Spacing = 20, Children = { cancelButton, deleteButton } }
            }
        };
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Uses TrySetResult rather than SetResult, so a second disappearance leaves the first
        // result in place instead of throwing.
        _taskCompletionSource.TrySetResult(ViewModel.ResultEnum);
    }

    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        // Returning false keeps Mopups from closing the popup by itself, so a background tap is
        // handled only through CancelCommand.
        return false;
    }
}
