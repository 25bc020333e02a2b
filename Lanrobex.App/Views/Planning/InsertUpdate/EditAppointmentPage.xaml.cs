/*
 * Hosts the appointment editor and exposes the view model's result so callers can await the page.
 * The constructor hands its edit parameters to the view model's async initialization on first
 * appearance, and the hardware back button is redirected to the cancel-with-warning command.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class EditAppointmentPage : ContentPage, IAwaitablePage<EditAppointmentResult>
{
    public EditAppointmentViewModel ViewModel => BindingContext as EditAppointmentViewModel;
    public EditAppointmentResult Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public EditAppointmentPage(AppointmentEditModeEnum editMode, AppointmentTypeEnum? appointmentType, Guid? appointmentId, DateTime startDate)
	{
        this.InitializeComponent();
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(editMode, appointmentType, appointmentId, startDate));
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelWithWarningCommand.Execute(null);
        // Returning true stops the platform from popping the page itself, so closing is left to
        // the command.
        return true;
    }
}
