/*
 * Builds the individual reservation view's layout in code inside a ScrollView. Each element binds
 * by property path to the binding context it inherits, and the member names come from
 * ReservationIndividualViewModel. InitializeLayout creates the labels, note lists, alert banner
 * and command-bound taps and buttons. It calls CreateReservationSection for the sections that
 * rebind their context to the Reservation property.
 */
using Lanrobex.App.ViewModels.Planning.Detail;
using CommunityToolkit.Maui.Converters;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ReservationIndividualView : ContentView
{
    #region initialization

    private void InitializeLayout()
    {
        var canceledLabel = new Label();
        canceledLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(ReservationIndividualViewModel.IsAppointmentCanceled));

        // Both sections share one row with the tap below, so tapping anywhere in the row runs
        // Reservation.ClientClickedCommand, resolved from the outer context.
        var clientRow = new VerticalStackLayout
        {
            CreateReservationSection(),
            CreateReservationSection()
        };
        var clientTap = new TapGestureRecognizer();
        clientTap.SetBinding(TapGestureRecognizer.CommandProperty, "Reservation.ClientClickedCommand");
        clientRow.GestureRecognizers.Add(clientTap);

        var alertLabel = new Label();
        alertLabel.SetBinding(Label.TextProperty, "Reservation.AlertMessage");
        var alertBorder = new Border { Content = alertLabel };
        // The converter hides the border while AlertMessage is null or empty, so no empty banner
        // is shown.
        alertBorder.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("Reservation.AlertMessage", converter: new IsStringNotNullOrEmptyConverter()));

        var remindedNotesList = new CollectionView();
        // This list is a sibling of remindedNotesSection, not its child, so it keeps the outer
        // context and needs the full path through Reservation.
        remindedNotesList.SetBinding(ItemsView.ItemsSourceProperty, "Reservation.NotesReminded.Notes");
        var remindedNotesSection = new ContentView();
        remindedNotesSection.SetBinding(BindingContextProperty, "Reservation.NotesReminded");

        var reservationNotesSection = new ContentView();
        reservationNotesSection.SetBinding(BindingContextProperty, "Reservation.NotesReservation");
        var reservationNotesList = new CollectionView();
        // The same holds here: the list sits beside reservationNotesSection and so binds the full
        // path.
        reservationNotesList.SetBinding(ItemsView.ItemsSourceProperty, "Reservation.NotesReservation.Notes");

        var addNoteButton = new Button { Text = "+" };
        addNoteButton.SetBinding(Button.CommandProperty, nameof(ReservationIndividualViewModel.AddNoteCommand));

        var emailLabel = new Label();
        emailLabel.SetBinding(Label.TextProperty, nameof(ReservationIndividualViewModel.Email));
        var emailTap = new TapGestureRecognizer();
        emailTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ReservationIndividualViewModel.EmailCommand));
        emailLabel.GestureRecognizers.Add(emailTap);

        // The SMS row and phoneLabel below both display Phone1; the button runs SendSMS1Command,
        // while tapping phoneLabel runs Phone1Command.
        var smsLabel = new Label();
        smsLabel.SetBinding(Label.TextProperty, nameof(ReservationIndividualViewModel.Phone1));
        var smsButton = new Button { Text = "SMS" };
        smsButton.SetBinding(Button.CommandProperty, nameof(ReservationIndividualViewModel.SendSMS1Command));

        var phoneLabel = new Label();
        phoneLabel.SetBinding(Label.TextProperty, nameof(ReservationIndividualViewModel.Phone1));
        var phoneTap = new TapGestureRecognizer();
        phoneTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ReservationIndividualViewModel.Phone1Command));
        phoneLabel.GestureRecognizers.Add(phoneTap);

        Content = new ScrollView
        {
            Content = new VerticalStackLayout
            {
                canceledLabel,
                clientRow,
                CreateReservationSection(),
                CreateReservationSection(),
                alertBorder,
                remindedNotesSection,
                remindedNotesList,
                reservationNotesSection,
                reservationNotesList,
                addNoteButton,
                emailLabel,
                new HorizontalStackLayout { smsLabel, smsButton },
                phoneLabel
            }
        };
    }

    /// <summary>
    /// Each call returns a new ContentView, since a view can have only one parent. Its
    /// BindingContext is bound to Reservation, so bindings on any content placed inside resolve
    /// relative to the reservation.
    /// </summary>
    private static ContentView CreateReservationSection()
    {
        var section = new ContentView();
        section.SetBinding(BindingContextProperty, nameof(ReservationIndividualViewModel.Reservation));
        return section;
    }

    #endregion
}
