/*
 * Shows an export-options popup and completes an awaitable task with its view model's OK/cancel
 * result when the popup closes.
 */
namespace Lanrobex.App.Views.Settings.MyData;

[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class PopupExportOptions :  global::Mopups.Pages.PopupPage
{
    private System.Threading.Tasks.TaskCompletionSource<Lanrobex.Domain.Enum.OKCancelEnum> _taskCompletionSource;
    /// <summary>
    /// Read this only after OnAppearing has run, because the source behind it is created there.
    /// </summary>
    public System.Threading.Tasks.Task<Lanrobex.Domain.Enum.OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    public Lanrobex.App.ViewModels.Settings.MyData.PopupExportOptionsViewModel ViewModel => BindingContext as Lanrobex.App.ViewModels.Settings.MyData.PopupExportOptionsViewModel;

    public PopupExportOptions()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A new source for each appearance means each showing of the popup gets its own task to
        // await.
        _taskCompletionSource = new System.Threading.Tasks.TaskCompletionSource<Lanrobex.Domain.Enum.OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Resumes callers awaiting PopupClosedTask with the result the view model holds at close.
        _taskCompletionSource.SetResult(ViewModel.Result);
    }
}
