/*
 * Shows a small menu whose two actions each take the popup off screen and then run the matching
 * command passed in by whoever opened it, so the opener keeps the real create and import logic. A
 * task completion source is made fresh in OnAppearing and completed with false in OnDisappearing,
 * so callers can await PopupClosedTask to learn when the popup has gone.
 */
using Mopups.Pages;
using System.Windows.Input;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Helpers;
using Lanrobex.App.Extensions;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.Views.Clients.List;

public partial class MenuCreatePopupPage : PopupPage
{
    public readonly ICommand ParentImportCommand;
    public readonly ICommand ParentCreateClientCommand;
    /// <summary>
    /// Null until the page first appears, so PopupClosedTask must only be read after OnAppearing.
    /// </summary>
    private TaskCompletionSource<bool> _taskCompletionSource;

    public double BottomOffsetY => DeviceInfo.Platform == DevicePlatform.iOS ? 44 : 64;

    public Task<bool> PopupClosedTask => _taskCompletionSource.Task;


    public IExceptionService ExceptionService => IoC.Resolve<IExceptionService>();
    /// <summary>
    /// The popup is removed before the parent command runs, and any failure in either step goes to
    /// the exception service.
    /// </summary>
    public ICommand CreateClientCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await this.RemovePopupPageSafeAsync(false);
            CommandHelper.Execute(ParentCreateClientCommand,null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ImportCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await this.RemovePopupPageSafeAsync(false);
            CommandHelper.Execute(ParentImportCommand,null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public MenuCreatePopupPage(ICommand parentCreateClientCommand, ICommand parentImportCommand)
    {
        InitializeComponent();
        BindingContext = this;

        ParentCreateClientCommand = parentCreateClientCommand;
        ParentImportCommand = parentImportCommand;
    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        await this.RemovePopupPageSafeAsync(true);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _taskCompletionSource = new TaskCompletionSource<bool>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        _taskCompletionSource.SetResult(false);
    }
}
