/*
 * Lets a caller await the reset-data choice: each appearance creates a new completion source, and
 * disappearing completes it with the view model's ResultEnum.
 */
using System.Threading.Tasks;
using Lanrobex.App.ViewModels.Settings.MyData;
using Mopups.Pages;

namespace Lanrobex.App.Views.Settings.MyData;

public partial class _PopUpResetData : PopupPage
{
    TaskCompletionSource<PopUpResetDataViewModel.ResetDataResultEnum> _taskCompletionSource;

    /// <summary>
    /// Read this only after the page has appeared, since the source is created in OnAppearing.
    /// </summary>
    public Task<PopUpResetDataViewModel.ResetDataResultEnum> PopupClosedTask => _taskCompletionSource.Task;

    public PopUpResetDataViewModel ViewModel => BindingContext as PopUpResetDataViewModel;


    public _PopUpResetData()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        _taskCompletionSource = new TaskCompletionSource<PopUpResetDataViewModel.ResetDataResultEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // SetResult can complete a source once, so this relies on OnAppearing having made a new
        // one.
        _taskCompletionSource.SetResult(ViewModel.ResultEnum);
    }
}
