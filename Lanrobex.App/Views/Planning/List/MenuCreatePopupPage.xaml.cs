/*
 * Shows a popup menu that lets the user start creating either an individual or a group appointment
 * for a parent page. The caller passes in both parent commands, and each menu command removes this
 * popup before running the matching parent command, sending any exception to the exception
 * service. Each appearance creates a fresh completion source, and disappearing completes it, so
 * awaiting PopupClosedTask waits until the popup is gone.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Exceptions;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Mopups.Services;
using Sentry;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.Views.Planning.List;

public partial class MenuCreatePopupPage : Mopups.Pages.PopupPage
{
    public readonly ICommand ParentCreateGroupAppointmentCommand;
    public readonly ICommand ParentCreateIndividualAppointmentCommand;

    private TaskCompletionSource<bool> _taskCompletionSource;

    public double BottomOffsetY => (DeviceInfo.Platform == DevicePlatform.iOS) ? 44 : 64;
    /// <summary>
    /// Reads whichever completion source is current, so it must be read after OnAppearing; before
    /// that the field is null and access throws.
    /// </summary>
    public Task<bool> PopupClosedTask => _taskCompletionSource.Task;

    /// <summary>
    /// Resolved from the container on every access rather than cached.
    /// </summary>
    public IExceptionService ExceptionService => Lanrobex.App.TinyIoC.IoC.Resolve<IExceptionService>();

    public ICommand CreateIndividualAppointmentCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Removing first means the parent command runs only after this popup has been
            // dismissed.
            await this.RemovePopupPageSafeAsync(false);

            CommandHelper.Execute(ParentCreateIndividualAppointmentCommand);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CreateGroupAppointmentCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await this.RemovePopupPageSafeAsync(false);

            CommandHelper.Execute(ParentCreateGroupAppointmentCommand);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public MenuCreatePopupPage(ICommand parentCreateIndividualAppointmentCommand, ICommand parentCreateGroupAppointmentCommand)
    {
        InitializeComponent();
        // Binding to itself lets the XAML reach these commands and BottomOffsetY directly.
        BindingContext = this;
        ParentCreateIndividualAppointmentCommand = parentCreateIndividualAppointmentCommand;
        ParentCreateGroupAppointmentCommand = parentCreateGroupAppointmentCommand;
    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        await this.RemovePopupPageSafeAsync(true);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // A new source on each appearance lets a reused page be awaited again.
        _taskCompletionSource = new TaskCompletionSource<bool>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // The code here only ever completes the task with false.
        _taskCompletionSource.SetResult(false);
    }
}
