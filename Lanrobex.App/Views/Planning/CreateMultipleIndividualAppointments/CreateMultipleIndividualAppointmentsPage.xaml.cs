/*
 * Shows a page that reads its OK/Cancel result from its view model so callers can await it, and
 * starts that view model's initialization for the given regular appointment id.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;

public partial class CreateMultipleIndividualAppointmentsPage : ContentPage,IAwaitablePage<OKCancelEnum>
{
    public CreateMultipleIndividualAppointmentsViewModel ViewModel => BindingContext as CreateMultipleIndividualAppointmentsViewModel;
    /// <summary>
    /// Read after the page closes; it depends on the binding context being this view model type.
    /// </summary>
    public OKCancelEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public CreateMultipleIndividualAppointmentsPage(Guid regularAppointmentId)
    {
        InitializeComponent();
             this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(regularAppointmentId));
  
    }
}
