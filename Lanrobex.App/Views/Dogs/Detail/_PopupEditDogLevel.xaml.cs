/*
 * A Mopups popup that reports how it closed: each appearance makes a new completion source, and
 * disappearing completes it with the view model's Result, which callers await through
 * PopupClosedTask. Background taps and the back button both run the view model's cancel command.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Pages;
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels.Dogs.Detail;

namespace Lanrobex.App.Views.Dogs.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _PopupEditDogLevel : PopupPage
{
    private TaskCompletionSource<OKCancelEnum> _taskCompletionSource;

    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;

    public PopupEditDogLevelViewModel ViewModel => BindingContext as PopupEditDogLevelViewModel;

    public _PopupEditDogLevel(PopupEditDogLevelViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A fresh source per appearance gives a reshown page an uncompleted task, since SetResult
        // throws on one already completed.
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
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        // Returning true marks the back press as handled, so the platform does no navigation of
        // its own.
        return true;
    }
}
