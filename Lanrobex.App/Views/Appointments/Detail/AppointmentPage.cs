/*
 * Builds the appointment detail page in code over an AppointmentViewModel that it creates. The
 * title and labels bind to that view model, and each reservation view gets its own sub view model.
 * The constructor arguments are only captured in a lambda passed to
 * ExecuteWithTrackingOnFirstAppearance, and that lambda calls InitializeAsync. Result reads
 * ContentActionExResult from the view model, and AwaitablePage exposes the page itself to callers
 * that await it.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Appointments.Detail;
using Lanrobex.App.Views.Planning.Detail;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Appointments.Detail;

/// <summary>
/// The detail of an appointment instance (AppointmentViewModel): its name, times, location, and its reservations
/// (the group view, or the individual one); its result tells what changed.
/// </summary>
public partial class AppointmentPage
{
    public AppointmentViewModel ViewModel => BindingContext as AppointmentViewModel;

    public ContentActionExEnum Result => ViewModel.ContentActionExResult;

    public Page AwaitablePage => this;

    public AppointmentPage(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime instanceDate)
    {
        BindingContext = new AppointmentViewModel();
        SetBinding(TitleProperty, new Binding(nameof(AppointmentViewModel.Name)));

        var nameLabel = new Label();
        nameLabel.SetBinding(Label.TextProperty, nameof(AppointmentViewModel.Name));

        var locationLabel = new Label();
        locationLabel.SetBinding(Label.TextProperty, nameof(AppointmentViewModel.LocationName));

        var reservationsView = new _ReservationsGroupView();
        // Rebinding BindingContext makes the group view's own bindings resolve against
        // ReservationsGroupViewModel instead of the page's view model.
        reservationsView.SetBinding(BindingContextProperty, nameof(AppointmentViewModel.ReservationsGroupViewModel));
        // Both reservation views bind their visibility to IsIndividual. This one goes through
        // InverseBoolConverter while the individual view binds the flag directly, so the two
        // follow it in opposite senses.
        reservationsView.SetBinding(IsVisibleProperty, nameof(AppointmentViewModel.IsIndividual), converter: new Converters.InverseBoolConverter());

        var reservationIndividualView = new _ReservationIndividualView();
        reservationIndividualView.SetBinding(BindingContextProperty, nameof(AppointmentViewModel.ReservationIndividualViewModel));
        reservationIndividualView.SetBinding(IsVisibleProperty, nameof(AppointmentViewModel.IsIndividual));

        var modifyButton = new Button();
        modifyButton.SetBinding(Button.CommandProperty, nameof(AppointmentViewModel.ModifyCommand));

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                Padding = new Thickness(20),
                Spacing = 20,
                Children = { nameLabel, locationLabel, reservationsView, reservationIndividualView, modifyButton }
            }
        };

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(appointmentType, appointmentId, instanceDate));
    }
}
