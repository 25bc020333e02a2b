using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

namespace Lanrobex.App.Views.Settings.ReservationConfiguration;

/// <summary>
/// Represents the integration configuration page.
/// </summary>
public partial class IntegrationConfigurationPage
{
    /// <summary>
    /// Gets the view model for the integration configuration page.
    /// </summary>
    public IntegrationConfigurationViewModel? ViewModel => BindingContext as IntegrationConfigurationViewModel;

    /// <summary>
    /// Initializes a new instance of the <see cref="IntegrationConfigurationPage"/> class.
    /// </summary>
    public IntegrationConfigurationPage()
    {
        InitializeComponent();

        // Page is initialized here because if we are in the settings page, the view model is already set
        // and OnBindingContextChanged is not called
        this.ExecuteWithTrackingOnFirstAppearance(async () => await ViewModel!.InitializeAsync());
    }

    
    /// <summary>
    /// Handles the back button press event.
    /// </summary>
    /// <returns>True to indicate that the event has been handled; otherwise, false.</returns>
    protected override bool OnBackButtonPressed()
    {
        // This throws if the binding context is not an IntegrationConfigurationViewModel when back
        // is pressed.
        ViewModel!.CloseCommand.Execute(null);
        // Returning true stops the default back navigation, so leaving the page happens only
        // through CloseCommand.
        return true;
    }
}
