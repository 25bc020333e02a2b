/*
 * Shows a client list for a title and filter, and hides the Shell navigation bar behind a
 * multi-select toolbar while several clients are selected. The toolbar is rebuilt when the binding
 * context or selection mode changes. Back press clears an active selection.
 */
using System.Windows.Input;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FilteredClientsPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    /// <summary>
    /// The argument is ignored, because BuildToolbar reads the mode from ClientsViewModel.
    /// </summary>
    public ICommand SelectionModeChanged =>
        new AsyncRelayCommand<SelectionMode>(
            selectionMode =>
            {
                BuildToolbar();
                return Task.CompletedTask;
            }
        );

    public FilteredClientsPage(string title, ClientFilter clientFilter)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnFirstAppearance(
            () => ViewModel.InitializeAsync(title, clientFilter)
        );
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        BuildToolbar();
    }

    protected override bool OnBackButtonPressed()
    {
        base.OnBackButtonPressed();
        // Returning true keeps the page open while selecting, and false lets navigation proceed.
        if (multiSelectToolbar.IsVisible)
        {
            CommandHelper.Execute(ViewModel.ClearSelectionCommand);
            return true;
        }
        return false;
    }

    private void BuildToolbar()
    {
        // Covers the time before a view model is bound.
        if (ViewModel?.ClientsViewModel == null)
        {
            return;
        }
        Dispatcher.Dispatch(
            () =>
            {
                // The navigation bar and toolbar are mutually exclusive: None shows the bar and
                // Multiple shows the toolbar.
                var showNavBar = ShouldShowNavBar(ViewModel.ClientsViewModel.SelectionMode);
                Shell.SetNavBarIsVisible(this, showNavBar);
                multiSelectToolbar.IsVisible = !showNavBar;
            }
        );
    }

    private static bool ShouldShowNavBar(SelectionMode selectionMode) =>
        selectionMode switch
        {
            SelectionMode.None => true,
            SelectionMode.Multiple => false,
            _ => throw new NotImplementedException("Unexpected toolbar ")
        };

    public ChangedEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;
    private FilteredClientsPageViewModel ViewModel => BindingContext as FilteredClientsPageViewModel;
}
