/*
 * Shows a date-selection popup and exposes its outcome as an awaitable task. Each appearance
 * creates a new completion source, which is completed with the view model's Result on
 * disappearance; background taps and the back button both go through the view model's cancel
 * command.
 */
using Lanrobex.Domain.Enum;
using Mopups.Services;

namespace Lanrobex.App.Views.Shared.PopupSelectableDate;

public partial class _PopupSelectableDate : Mopups.Pages.PopupPage
{
    TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    /// <summary>
    /// Read this only after the popup has appeared, since the source is created in OnAppearing.
    /// </summary>
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    public ViewModels.Shared.PopupSelectableDate.PopupSelectableDateViewModel ViewModel => this.BindingContext as ViewModels.Shared.PopupSelectableDate.PopupSelectableDateViewModel;

    public _PopupSelectableDate(ViewModels.Shared.PopupSelectableDate.PopupSelectableDateViewModel viewModel)
    {
        InitializeComponent();
        this.BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _taskCompletionSource.SetResult(ViewModel.Result);
    }

    protected override bool OnBackgroundClicked()
    {
        ViewModel.CancelCommand.Execute(null);

        // False stops the popup's default close on background tap.
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        // True marks the back press as handled.
        return true;
    }
}
