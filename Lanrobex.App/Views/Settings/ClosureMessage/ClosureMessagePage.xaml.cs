/*
 * Page that loads message data for one closure reason into its view model and reports that view
 * model's result to whoever awaits it.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.ClosureMessage;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using System;

namespace Lanrobex.App.Views.Settings.ClosureMessage;

/// <summary>
/// Preenchimento dos campos no modelo de mensagem
/// </summary>
public partial class ClosureMessagePage : ContentPage, IAwaitablePage<ContentActionExEnum>
{
    /// <summary>
    /// BindingContext must be a ClosureMessageViewModel; otherwise the cast gives null.
    /// </summary>
    private ClosureMessageViewModel ViewModel => BindingContext as ClosureMessageViewModel;
    public ContentActionExEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public ClosureMessagePage(Guid closureReasonId)
    {
        InitializeComponent();

        // Loading is handed to the first-appearance hook instead of running in the constructor.
        this.ExecuteWithTrackingOnFirstAppearance(async () =>
        {
            await ViewModel.InitializeAsync(closureReasonId);
        });
    }
}
