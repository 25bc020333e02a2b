/*
 * Hosts the wizard that creates an individual appointment with its reservation. A fresh view model
 * is bound, and the previous and next buttons call its GoToPreviousCommand and GoToNextCommand.
 * InitializeAsync receives the start date the caller passed, and Result is read from the view
 * model whenever it is asked for.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForIndividualAppointment;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.ForIndividualAppointment;

/// <summary>
/// The wizard creating an individual appointment with its reservation (client, reservation content, appointments),
/// CreateReservationAndIndividualAppointmentViewModel; its result says whether it was created.
/// </summary>
public class CreateReservationAndIndividualAppointmentPage : ContentPage, IAwaitablePage<CreateIndividualAppointmentResult>
{
    public CreateReservationAndIndividualAppointmentViewModel ViewModel => BindingContext as CreateReservationAndIndividualAppointmentViewModel;

    public CreateIndividualAppointmentResult Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public CreateReservationAndIndividualAppointmentPage(DateTime startDate)
    {
        BindingContext = new CreateReservationAndIndividualAppointmentViewModel();

        var previousButton = new Button();
        previousButton.SetBinding(Button.CommandProperty, nameof(CreateReservationAndIndividualAppointmentViewModel.GoToPreviousCommand));

        var nextButton = new Button();
        nextButton.SetBinding(Button.CommandProperty, nameof(CreateReservationAndIndividualAppointmentViewModel.GoToNextCommand));

        var buttonsLayout = new HorizontalStackLayout { Spacing = 20, Children = { previousButton, nextButton } };
        // Nothing is placed in the star row, and the buttons sit in the auto-sized second row at
        // the bottom.
        var grid = new Grid { RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) } };
        grid.Add(buttonsLayout, 0, 1);
        Content = grid;

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(startDate));
    }

    /// <summary>
    /// The hardware back button steps back in the wizard like the previous button, and returning
    /// true stops the page from being popped.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        ViewModel.GoToPreviousCommand.Execute(null);
        return true;
    }
}
