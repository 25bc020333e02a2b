/*
 * Shows a list of import errors and warnings with a chosen set of buttons, and hands back an
 * OK/Cancel result. ShowAsync builds the view model, wraps it in this page, pushes the page
 * through the navigation service, and returns the value that call yields. Result reads the choice
 * from the view model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Clients.Import;

public partial class ErrorWarningListPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    /// <summary>
    /// Casts BindingContext, so it throws if BindingContext is set to some other type.
    /// </summary>
    public ErrorWarningListViewModel ViewModel => (ErrorWarningListViewModel)BindingContext;
    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public ErrorWarningListPage(ErrorWarningListViewModel viewModel)
    {
        InitializeComponent();
        // Null is rejected here because ViewModel and Result both read BindingContext.
        BindingContext = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
    }

    public static async Task<OKCancelEnum> ShowAsync(string title, List<ErrorWarning> errorWarnings, ErrorWarningListViewModel.ButtonsEnum buttonTypes)
    {
        ErrorWarningListPage page = new ErrorWarningListPage(ErrorWarningListViewModel.Create(title, errorWarnings, buttonTypes));
        return await IoC.Resolve<Services.Navigation.INavigationService>().PushWithResultAsync<OKCancelEnum>(page, true);
    }
}
