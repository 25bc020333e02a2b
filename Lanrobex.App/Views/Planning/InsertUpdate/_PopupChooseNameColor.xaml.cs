/*
 * A popup page that edits an appointment's name and colour and reports whether the user confirmed
 * or cancelled. Each time the page appears it creates a fresh TaskCompletionSource, and when it
 * disappears it completes that source with Result, so PopupClosedTask is usable only once the page
 * has appeared. The Cancel command, background taps and the back button set Result to Cancel. OK
 * sets it to OK only after the view model validates, and both commands then close all popups
 * through the navigation service.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Exceptions;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _PopupChooseNameColor : Mopups.Pages.PopupPage
{
    TaskCompletionSource<OKCancelEnum> _taskCompletionSource;
    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    /// <summary>
    /// Starts as Cancel, so any close that does not go through a successful OK reports Cancel.
    /// </summary>
    public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;
    public EditAppointmentNameColorViewModel ViewModel => this.BindingContext as EditAppointmentNameColorViewModel;
    public _PopupChooseNameColor(EditAppointmentNameColorViewModel viewModel)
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
        // Completing the task here, not in the commands, lets the caller resume only after the
        // popup is actually gone, whichever path closed it.
        _taskCompletionSource.SetResult(Result);
    }

    protected override bool OnBackgroundClicked()
    {
        CancelCommand.Execute(null);
        // Returning false stops the library from closing the popup itself; the cancel command
        // closes it instead.
        return false;
    }

    protected override bool OnBackButtonPressed()
    {
        CancelCommand.Execute(null);
        // Returning true marks the back press as handled, so the platform does not also navigate
        // back.
        return true;
    }
    public ICommand CancelCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    // Result must be set before popping, because OnDisappearing reads it when
                    // completing the task.
                    Result = OKCancelEnum.Cancel;
                    await IoC.Resolve<INavigationService>().PopAllPopupsAsync(true);
                }
                catch (Exception exc)
                {
                    await IoC.Resolve<IExceptionService>().HandleExceptionAsync(exc);
                }
            });
        }
    }
    public ICommand OkCommand
    {
        get
        {
            return new AsyncRelayCommand(async () =>
            {
                try
                {
                    var validationResult = ViewModel.ValidateAll();

                    if (!validationResult.Succeeded)
                    {
                        // A failed validation keeps the popup open and leaves Result unchanged.
                        IoC.Resolve<IDialogService>().ShowSnackBar(validationResult.Message);
                        return;
                    }

                    Result = OKCancelEnum.OK;
                    await IoC.Resolve<INavigationService>().PopAllPopupsAsync(true);                    
                }
                catch (Exception exc)
                {
                    await IoC.Resolve<IExceptionService>().HandleExceptionAsync(exc);
                }
            });
        }
    }

}
