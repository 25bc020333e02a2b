/*
 * Page that, on its first appearance, runs its bound view model's async initialization through a
 * tracking extension.
 */
using Lanrobex.App.Extensions;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Settings.ReservationConfiguration
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DefaultReservationQuotaPage : ContentPage
    {
        /// <summary>
        /// Read each time it is used; the cast yields null when BindingContext is another type.
        /// </summary>
        private ViewModels.Settings.ReservationConfiguration.DefaultReservationQuotaViewModel ViewModel => BindingContext as ViewModels.Settings.ReservationConfiguration.DefaultReservationQuotaViewModel;

        public DefaultReservationQuotaPage()
        {
            InitializeComponent();
            // The lambda reads ViewModel only when it runs at first appearance, so a
            // BindingContext set after construction is still picked up.
            this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
        }
    }
}
