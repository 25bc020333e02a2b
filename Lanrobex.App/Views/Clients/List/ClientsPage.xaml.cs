/*
 * Runs the clients list page. Its view model is initialized when the page appears after being
 * invalidated, and the page marks itself invalidated after a successful sync, a login, or a dog
 * created with a new client. The clients view model's selection mode decides whether the shell nav
 * bar or the multi-select toolbar is shown. That toolbar is rebuilt when the binding context
 * changes or the SelectionModeChanged command runs. The back button leaves selection mode first.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using System.Windows.Input;

namespace Lanrobex.App.Views.Clients.List;

/// <summary>
/// ClientsPage.
/// </summary>
public partial class ClientsPage : ContentPage, IInvalidatablePage
{
    private ClientsPageViewModel? ViewModel => BindingContext as ClientsPageViewModel;

    public bool IsAppeared { get; set; }

    public Page Page => this;

    /// <summary>
    /// Starts as true so the first appearance runs InitializeAsync.
    /// </summary>
    public bool IsInvalidated { get; set; } = true;

    public ClientsPage()
    {
        InitializeComponent();

        this.ExecuteOnInvalidatedAppearance(async () =>
        {
            await ViewModel.InitializeAsync();
        });

        this.InvalidatePageOnSyncCompletedSucceeded();
        this.InvalidatePageOnLoginCompleted();
        this.InvalidatePageOnDogCreatedWithNewClient();
    }

    /// <summary>
    /// Called when [back button pressed].
    /// </summary>
    /// <returns>true if the back button press was handled.</returns>
    protected override bool OnBackButtonPressed()
    {
        base.OnBackButtonPressed();

        // The visible multi-select toolbar signals selection mode, so back clears the selection
        // and returns true to consume the press.
        if (multiSelectToolbar.IsVisible)
        {
            // exit the selection mode
            CommandHelper.Execute(ViewModel.ClearSelectionCommand);

            return true;
        }

        // Outside selection mode, the dialog service decides whether the press is handled.
        return IoC.Resolve<IDialogService>().InterceptOnBackButtonPressedCloseApp();
    }

    /// <summary>
    /// Each read of this property creates a new command. Exceptions from rebuilding the toolbar are
    /// reported under the UI category rather than rethrown.
    /// </summary>
    public ICommand SelectionModeChanged => new AsyncRelayCommand<SelectionMode>(async (selectionMode) =>
    {
        try
        {
            // Refreshes toolbar after changing selection mode
            BuildToolbar();
        }
        catch (Exception e)
        {
            await IoC.Resolve<ILoggerService>().ReportErrorAsync(e, CrashCategoryEnum.UI);
        }
    });

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        BuildToolbar();
    }

    private void BuildToolbar()
    {
        // Toolbar items are only available when the Clients view has been loaded
        if (ViewModel?.ClientsViewModel is null)
            return;

        // The ViewModel is read again inside the dispatched action when it runs.
        Dispatcher.Dispatch(() =>
        {
            bool showNavBar = ShouldShowNavBar(ViewModel.ClientsViewModel.SelectionMode);

            // This Page'sToolbarItems do not show when a selection mode is enabled.
            Shell.SetNavBarIsVisible(this, showNavBar);
            // This is always the inverse of the nav bar: Multiple hides the nav bar and shows this
            // toolbar.
            multiSelectToolbar.IsVisible = !showNavBar;
        });
    }

    private static bool ShouldShowNavBar(SelectionMode selectionMode)
    {
        // Only None and Multiple are mapped; any other mode, such as Single, throws.
        return selectionMode switch
        {
            SelectionMode.None => true,
            SelectionMode.Multiple => false,
            _ => throw new NotImplementedException("Unexpected toolbar "),
        };
    }
}
