/*
 * Builds the settings page's XAML layout, binds it to the supplied view model, and hands that view
 * model's initialization to an appearance helper.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings;

namespace Lanrobex.App.Views.Settings;

public partial class SettingsPage 
{
    #region Constructeurs

    public SettingsPage(SettingsViewModel settingsViewModel)
    {
        this.InitializeComponent();
        this.BindingContext = settingsViewModel;
        // The lambda defers InitializeAsync, so the helper decides when it runs instead of it
        // running during construction.
        this.ExecuteWithTrackingOnEachAppearance(() => settingsViewModel.InitializeAsync());
    }

    #endregion
}
