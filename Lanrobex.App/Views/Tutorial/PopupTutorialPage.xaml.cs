/*
 * Shows a tutorial popup and gives callers a task that completes when the popup disappears. The
 * view model is initialized only on the first appearance. Each appearance replaces that task, so
 * read PopupClosedTask after the popup has appeared.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Tutorial;
using Mopups.Pages;

namespace Lanrobex.App.Views.Tutorial;

public partial class PopupTutorialPage : PopupPage
{
    private TaskCompletionSource<bool> _taskCompletionSource;

    public double MaxFrameViewHeight => App.CurrentApp.ScreenHeight;

    public Task<bool> PopupClosedTask => _taskCompletionSource.Task;

    public PopupTutorialPageViewModel ViewModel => BindingContext as PopupTutorialPageViewModel;

    public PopupTutorialPage(bool showPresentation)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(showPresentation));
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A new source for each appearance lets each showing be awaited on its own.
        _taskCompletionSource = new TaskCompletionSource<bool>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _taskCompletionSource.SetResult(true);
    }

    protected override bool OnBackgroundClicked()
    {
        CommandHelper.Execute(ViewModel.CloseCommand);

        // Returning false leaves closing to CloseCommand rather than the popup's own background
        // dismissal.
        return false;
    } 
    
    protected override bool OnBackButtonPressed()
    {
        CommandHelper.Execute(ViewModel.CloseCommand);

        // Returning true marks the back press as handled, so only CloseCommand responds.
        return true;
    }
}
