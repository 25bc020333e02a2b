using Lanrobex.App.Extensions;
using Lanrobex.App.Services.ReservationService;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.ForExistingAppointment;

/// <summary>
/// The wizard adding a reservation to an existing appointment (its CreateReservationViewModel "vm" is given by the XAML).
/// </summary>
public partial class CreateReservationPage
{
    public CreateReservationResult Result => vm.Result;

    public Page AwaitablePage => this;

    /// <summary>
    /// Chaining to this() makes InitializeComponent create vm first. Initialization then waits for
    /// the first appearance.
    /// </summary>
    public CreateReservationPage(AppointmentInfo appointmentInfo)
        : this()
    {
        this.ExecuteWithTrackingOnFirstAppearance(() => vm.InitializeAsync(appointmentInfo));
    }
}
