/*
 * Dashboard page that builds its compiled XAML, then passes a deferred view-model InitializeAsync
 * call to an extension method.
 */
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Dashboard
{
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class DashboardPage : global::Microsoft.Maui.Controls.ContentPage
    {
        /// <summary>
        /// Null when BindingContext is unset or another type, because the as cast does not throw.
        /// </summary>
        public global::Lanrobex.App.ViewModels.Dashboard.DashboardViewModel ViewModel => this.BindingContext as global::Lanrobex.App.ViewModels.Dashboard.DashboardViewModel;
        public DashboardPage()
        {
            this.InitializeComponent();
            
            // The lambda reads ViewModel only when invoked, so BindingContext must hold a
            // DashboardViewModel by then.
            this.ExecuteWithTrackingOnFirstAppearance(() => this.ViewModel.InitializeAsync(), null);
        }
    }
}
