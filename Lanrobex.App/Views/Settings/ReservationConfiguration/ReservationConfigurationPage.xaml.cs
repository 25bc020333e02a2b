/*
 * Page code that builds its XAML components, then passes its view model's InitializeAsync to a
 * first-appearance helper.
 */
namespace Lanrobex.App.Views.Settings.ReservationConfiguration;

using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public partial class ReservationConfigurationPage
{
    private ReservationConfigurationViewModel? ViewModel => BindingContext as ReservationConfigurationViewModel;

    public ReservationConfigurationPage()
    {
        this.InitializeComponent();
        // ViewModel is read only when the lambda runs, so BindingContext can still be assigned
        // after this constructor returns.
        this.ExecuteWithTrackingOnFirstAppearance(() => this.ViewModel!.InitializeAsync());
    }
}
