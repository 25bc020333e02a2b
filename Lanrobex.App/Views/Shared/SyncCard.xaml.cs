/*
 * Card view code-behind that loads its compiled XAML and forwards double-taps on the error message
 * to the bound view model's show-error command.
 */
using System;
using Lanrobex.App.Animations;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Shared;
using CommunityToolkit.Mvvm.Messaging;

using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Shared;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SyncCard : ContentView
{
    /// <summary>
    /// Null when the binding context isn't a SyncCardViewModel.
    /// </summary>
    public SyncCardViewModel ViewModel => this.BindingContext as SyncCardViewModel;

    public SyncCard()
	{
		InitializeComponent();
	}

    private void ErrorMessage_DoubleTapped(object sender, EventArgs e)
    {
        CommandHelper.Execute(this.ViewModel.ShowErrorCommand);
    }
}
