/*
 * Shows import columns grouped by category in a Syncfusion list view and keeps the group headers
 * and expansion state in step with the view model. Once a Step3ColumnsViewModel becomes the
 * binding context, the view subscribes to two messages scoped by that view model's MessageToken. A
 * category-label change rebinds the matching header, and an items-source change reapplies each
 * group's default expanded or collapsed state. Both handlers run their UI work on the main thread.
 */
using CommunityToolkit.Mvvm.Messaging;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.ListView.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.ViewModels.Base.MessageKeys;

namespace Lanrobex.App.Views.Clients.Import;

public partial class Step3ColumnsView : ContentView
{
    #region Fields & Properties
    /// <summary>
    /// Null when the binding context is null or of another type.
    /// </summary>
    public Step3ColumnsViewModel? ViewModel => BindingContext as Step3ColumnsViewModel;
    #endregion

    #region Constructors
    public Step3ColumnsView()
        => InitializeComponent();
    #endregion

    #region Methods
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        // Registration needs the view model's token, so nothing is subscribed until a matching
        // view model is bound.
        if (ViewModel is null)
            return;

        // The IsRegistered check stops repeated binding-context changes from registering this
        // recipient twice for the same message type and token.
        if (!WeakReferenceMessenger.Default.IsRegistered<CategoryLabelChanged, MessageToken>(this, ViewModel.MessageToken))
            WeakReferenceMessenger.Default.Register<CategoryLabelChanged, MessageToken>(this, ViewModel.MessageToken, (_, message) =>
            {
                // Messages can be sent from any thread, while list view changes must happen on the
                // UI thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    var categoryNameToRefresh = message.Value;
                    RefreshGroupHeader(categoryNameToRefresh);
                });
            });

        if (!WeakReferenceMessenger.Default.IsRegistered<ItemsSourceChanged, MessageToken>(this, ViewModel.MessageToken))
            WeakReferenceMessenger.Default.Register<ItemsSourceChanged, MessageToken>(this, ViewModel.MessageToken, (_, message) =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    InitializeDefaultExpandedState();
                });
            });
    }

    /// <summary>
    /// Refresh visible group header
    /// </summary>
    /// <param name="categoryName">Category name</param>
    private void RefreshGroupHeader(string categoryName)
    {
        var visualContainer = (listView.GetVisualContainer());
        // Only headers currently in the visual container are touched.
        foreach (var child in visualContainer.Children)
        {
            var groupItem = child as ListViewGroupHeaderItem;
            if (groupItem is not null)
            {
                var groupResult = groupItem.BindingContext as GroupResult;
                if (groupResult is not null && (string)groupResult.Key == categoryName)
                {
                    // Clearing both binding contexts makes RefreshView bind the header again, so
                    // it picks up the changed label.
                    groupItem.BindingContext = null;
                    groupItem.Content.BindingContext = null;
                }
            }
        }

        listView.RefreshView();
    }

    private void InitializeDefaultExpandedState()
    {
        foreach (var group in listView.DataSource.Groups)
        {
            var itemsInGroup = group.Items.Cast<AssociatedColumnViewModel>();
            if (ViewModel.ShouldBeExpandedOnLoad((string)group.Key, itemsInGroup))
            {
                // Expand or Collapse is only called when the group's current state differs from
                // the view model's choice.
                if (!group.IsExpand)
                    group.Expand();
            }
            else
            {
                if (group.IsExpand)
                    group.Collapse();
            }
        }
    }

    #endregion
}
