/*
 * Gives the page a parameterless constructor that does nothing but build its XAML-declared
 * controls.
 */
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;
using Microsoft.Maui.Controls;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;

public partial class CreateMultipleIndividualAppointmentsPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    public CreateMultipleIndividualAppointmentsPage()
    {
        // This must run before any named XAML element is used, because it is what creates those
        // element fields.
        InitializeComponent();
    }
}
