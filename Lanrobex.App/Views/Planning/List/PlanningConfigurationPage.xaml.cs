/*
 * Page that sets its own view model as binding context and hands that view model's asynchronous
 * initialization to an extension method as a callback.
 */
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Planning.List;

public partial class PlanningConfigurationPage : ContentPage
{
    /// <summary>
    /// Yields null if BindingContext is later replaced with an object of another type.
    /// </summary>
    public PlanningConfigurationViewModel ViewModel => BindingContext as PlanningConfigurationViewModel;

    public PlanningConfigurationPage()
    {
        InitializeComponent();
        BindingContext = new PlanningConfigurationViewModel();

        this.ExecuteWithTrackingOnFirstAppearance(async () =>
        {
            await ViewModel.InitializeAsync();
        });
    }
}
