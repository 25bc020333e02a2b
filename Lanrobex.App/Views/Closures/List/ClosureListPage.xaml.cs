/*
 * Shows a list of closures and reports a ChangedEnum result taken from its view model. The
 * constructor queues work with ExecuteWithTrackingOnFirstAppearance: it initializes the view model
 * with an optional closure id, then scrolls the list to that closure.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Syncfusion.Maui.ListView;

namespace Lanrobex.App.Views.Closures.List;

public partial class ClosureListPage : ContentPage, IAwaitablePage<ChangedEnum>
{

    #region Properties

    public ChangedEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    /// <summary>
    /// BindingContext must be a ClosureListViewModel, otherwise this is null.
    /// </summary>
    private ClosureListViewModel ViewModel => BindingContext as ClosureListViewModel;

    #endregion Properties

    #region Constructeur

    public ClosureListPage(Guid? expandedClosureId = null)
    {
        InitializeComponent();
        this.ExecuteWithTrackingOnFirstAppearance(async () =>
        {
            await ViewModel.InitializeAsync(expandedClosureId);
            // Runs after InitializeAsync so that Closures is filled before the lookup.
            TryScrollTo(expandedClosureId);
        });
    }
    #endregion Constructeur

    #region Methods

    private bool TryScrollTo(Guid? closureId)
    {
        // Returns false when no id was given or no closure matches it.
        if (closureId is null) return false;
        var toExpand = ViewModel.Closures.FirstOrDefault(o => o.ClosureId == closureId.Value);
        if (toExpand is null) return false;
        // MakeVisible scrolls only as far as needed, and false turns off the animation.
        listView.ScrollTo(toExpand, ScrollToPosition.MakeVisible, false);
        return true;
    }

    #endregion Methods

}
