/*
 * Builds the settings page and, whenever the page appears, starts initialization of its bound view
 * model.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings;

namespace Lanrobex.App.Views.Settings;

public partial class SettingsPage : ContentPage
{
    /// <summary>
    /// Yields null when BindingContext is not a SettingsViewModel.
    /// </summary>
    SettingsViewModel ViewModel => BindingContext as SettingsViewModel;

    public SettingsPage()
    {
        InitializeComponent();

        // The lambda reads ViewModel on each appearance, so it uses the BindingContext set at that
        // moment.
        this.ExecuteWithTrackingOnEachAppearance(() => ViewModel.InitializeAsync());
    }
}
