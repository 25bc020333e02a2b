/*
 * Builds the view from its markup, then binds it to the view model's static Current instance.
 */
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared;

public partial class NotificationList : ContentView
{
    /// <summary>
    /// Null if BindingContext is unset or holds another type.
    /// </summary>
    public NotificationListViewModel? ViewModel => BindingContext as NotificationListViewModel;

    public NotificationList()
    {
        InitializeComponent();

        BindingContext = NotificationListViewModel.Current;
    }
}
