/*
 * Shows a popup bound to a view model holding an OK/Cancel result, and exposes that result as a
 * task that completes when the popup disappears.
 */
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Domain.Enum;
using Mopups.Pages;
using System.Threading.Tasks;

namespace Lanrobex.App.Views.Shared;

public partial class _PopupOkCancelWithControls : PopupPage
{
    private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;

    /// <summary>
    /// Only usable after OnAppearing has run, since the source is created there; each new
    /// appearance replaces it.
    /// </summary>
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

    public PopupOkCancelWithControlsViewModel ViewModel => BindingContext as PopupOkCancelWithControlsViewModel;

    public _PopupOkCancelWithControls(PopupOkCancelWithControlsViewModel viewModel)
    {
        InitializeComponent();

        BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Completes the awaited task with the view model's result as it stands at close.
        _taskCompletionSource.SetResult(ViewModel.Result);
    }

    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        // Returning true marks the back press as handled.
        return true;
    }
}
