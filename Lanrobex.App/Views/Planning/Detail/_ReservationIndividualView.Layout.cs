/*
 * Builds, in code, a reservation section: a header wrapping either a no-reservation label or a
 * rounded frame with schedule, alert, notes and contact buttons. Resources resolve locally, then
 * application-wide.
 */
using System.Collections.Generic;
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ReservationIndividualView : ContentView
{
    /// <summary>
    /// The converter is registered first so the later FindStaticResource lookup for the background
    /// binding finds it instead of throwing KeyNotFoundException.
    /// </summary>
    private void InitializeComponent()
    {
        Resources.Add("CanceledLockedToBackgroundColorMultiConverter", new CanceledLockedToBackgroundColorMultiConverter());

        var categoryView = new CategoryView();
        categoryView.SetBinding(CategoryView.TitleProperty, Translate("Appointment_Separator_Reservation"));
        categoryView.SetBinding(CategoryView.UseDisabledBackgroundProperty, new Binding("IsAppointmentCanceled"));

        var stackLayout = new StackLayout();

        var noReservationLabel = new Label();
        noReservationLabel.SetBinding(Label.TextProperty, Translate("Appointment_NoReservation_Text"));
        noReservationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservation", converter: FindConverter("NullToBoolConverter")));
        noReservationLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
        stackLayout.Children.Add(noReservationLabel);

        var reservationFrame = new CustomFrame();
        reservationFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservation", converter: FindConverter("NotNullToBoolConverter")));
        Grid.SetRow(reservationFrame, 0);
        Grid.SetColumn(reservationFrame, 1);
        reservationFrame.SetValue(Border.StrokeShapeProperty, new RoundRectangle { CornerRadius = new CornerRadius(10, 10, 10, 10) });
        reservationFrame.SetValue(Border.PaddingProperty, new Thickness(10, 20));
        var backgroundBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindStaticResource("CanceledLockedToBackgroundColorMultiConverter")
        };
        backgroundBinding.Bindings.Add(new Binding("Reservation.IsCanceled"));
        backgroundBinding.Bindings.Add(new Binding("Reservation.IsLocked"));
        reservationFrame.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);

        var contentGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star)),
            RowSpacing = 10
        };

        var reservationEffectsView = new Syncfusion.Maui.Core.SfEffectsView();
        Grid.SetRow(reservationEffectsView, 0);
        Grid.SetColumn(reservationEffectsView, 0);
        reservationEffectsView.SetBinding(Syncfusion.Maui.Core.SfEffectsView.TouchUpCommandProperty, new Binding("Reservation.ClientClickedCommand"));
        reservationEffectsView.SetBinding(Syncfusion.Maui.Core.SfEffectsView.TouchUpCommandParameterProperty, new Binding("Reservation"));
        var scheduleReservationView = new _ScheduleReservationView
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Fill
        };
        scheduleReservationView.SetBinding(BindableObject.BindingContextProperty, new Binding("Reservation"));
        reservationEffectsView.SetValue(Syncfusion.Maui.Core.SfContentView.ContentProperty, scheduleReservationView);
        contentGrid.Children.Add(reservationEffectsView);

        var alertLabel = new Label();
        Grid.SetRow(alertLabel, 1);
        Grid.SetColumn(alertLabel, 0);
        alertLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservation.AlertMessage", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        var alertFormatConverter = new StringFormatConverter();
        alertFormatConverter.SetBinding(StringFormatConverter.StringFormatProperty, Translate("AlertMembership_MembershipPrefixFormat"));
        var alertConverter = ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<IValueConverter>)alertFormatConverter).ProvideValue(null);
        alertLabel.SetBinding(Label.TextProperty, new Binding("Reservation.AlertMessage", converter: alertConverter));
        alertLabel.TextColor = (Color)FindStaticResource("DangerColor");
        alertLabel.FontSize = (double)FindStaticResource("LittleSize");
        contentGrid.Children.Add(alertLabel);

        var remindedNotesLayout = new VerticalStackLayout();
        Grid.SetRow(remindedNotesLayout, 2);
        Grid.SetColumn(remindedNotesLayout, 0);
        remindedNotesLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservation.NotesReminded.Notes", converter: FindConverter("CollectionToBoolConverter")));
        var remindedNotesSeparator = new BoxView
        {
            HeightRequest = 1,
            Color = (Color)FindStaticResource("BorderColor"),
            Margin = new Thickness(0, 5, 0, 0)
        };
        remindedNotesLayout.Children.Add(remindedNotesSeparator);
        var notesRemindedView = new _NotesRemindedView();
        notesRemindedView.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(0, 0, 10, 0));
        notesRemindedView.SetBinding(BindableObject.BindingContextProperty, new Binding("Reservation.NotesReminded"));
        remindedNotesLayout.Children.Add(notesRemindedView);
        contentGrid.Children.Add(remindedNotesLayout);

        var notesSeparator = new BoxView();
        Grid.SetRow(notesSeparator, 3);
        Grid.SetColumn(notesSeparator, 0);
        notesSeparator.HeightRequest = 1;
        notesSeparator.Color = (Color)FindStaticResource("BorderColor");
        notesSeparator.Margin = new Thickness(0, 5, 0, 0);
        contentGrid.Children.Add(notesSeparator);

        var reservationNotesLayout = new VerticalStackLayout();
        Grid.SetRow(reservationNotesLayout, 4);
        Grid.SetColumn(reservationNotesLayout, 0);
        var notesReservationView = new _NotesReservationView();
        notesReservationView.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(0, 0, 10, 0));
        notesReservationView.SetBinding(BindableObject.BindingContextProperty, new Binding("Reservation.NotesReservation"));
        reservationNotesLayout.Children.Add(notesReservationView);
        var noReservationNoteLabel = new Label();
        noReservationNoteLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservation.NotesReservation.Notes", converter: FindConverter("CollectionToBoolInverseConverter")));
        noReservationNoteLabel.SetBinding(Label.TextProperty, Translate("Appointment_Notes_NoReservationNote"));
        noReservationNoteLabel.Padding = new Thickness(5);
        noReservationNoteLabel.Style = (Style)FindStaticResource("ItemBodyMicroLabelStyle");
        noReservationNoteLabel.TextColor = (Color)FindStaticResource("LightGrayColor");
        reservationNotesLayout.Children.Add(noReservationNoteLabel);
        contentGrid.Children.Add(reservationNotesLayout);

        var addNoteImage = new LabeledImage();
        Grid.SetRow(addNoteImage, 5);
        Grid.SetColumn(addNoteImage, 0);
        addNoteImage.SetBinding(LabeledImage.ClickedCommandProperty, new Binding("AddNoteCommand"));
        addNoteImage.SetBinding(LabeledImage.TextProperty, Translate("Appointment_Notes_AddNote"));
        addNoteImage.SetValue(LabeledImage.ImageSourceProperty, ImageResource("add_24px.png"));
        addNoteImage.Style = (Style)FindStaticResource("ImageLinkLabelStyle");
        contentGrid.Children.Add(addNoteImage);

        var contactSeparator = new BoxView();
        Grid.SetRow(contactSeparator, 6);
        Grid.SetColumn(contactSeparator, 0);
        contactSeparator.HeightRequest = 1;
        contactSeparator.Color = (Color)FindStaticResource("BorderColor");
        contactSeparator.Margin = new Thickness(0, 5, 0, 0);
        var contactVisibleBinding = new MultiBinding
        {
            Converter = (IMultiValueConverter)FindStaticResource("AnyTrueConverter")
        };
        contactVisibleBinding.Bindings.Add(new Binding("Email", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        contactVisibleBinding.Bindings.Add(new Binding("Phone1", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        contactSeparator.SetBinding(VisualElement.IsVisibleProperty, contactVisibleBinding);
        contentGrid.Children.Add(contactSeparator);

        var contactButtonsGrid = new Grid
        {
            RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto)),
            ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto)),
            HorizontalOptions = LayoutOptions.Center
        };
        Grid.SetRow(contactButtonsGrid, 7);
        Grid.SetColumn(contactButtonsGrid, 0);

        var emailButton = new _FloatingActionButton();
        Grid.SetRow(emailButton, 0);
        Grid.SetColumn(emailButton, 0);
        emailButton.HorizontalOptions = LayoutOptions.Center;
        emailButton.VerticalOptions = LayoutOptions.Center;
        emailButton.Style = (Style)FindStaticResource("FABMiniStyle");
        emailButton.ImageSource = ImageResource("email.png");
        emailButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Email", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        emailButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, new Binding("EmailCommand"));
        contactButtonsGrid.Children.Add(emailButton);

        var smsButton = new _FloatingActionButton();
        Grid.SetRow(smsButton, 0);
        Grid.SetColumn(smsButton, 1);
        smsButton.HorizontalOptions = LayoutOptions.Center;
        smsButton.VerticalOptions = LayoutOptions.Center;
        smsButton.Style = (Style)FindStaticResource("FABMiniStyle");
        smsButton.ImageSource = ImageResource("message_text.png");
        smsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Phone1", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        smsButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, new Binding("SendSMS1Command"));
        contactButtonsGrid.Children.Add(smsButton);

        var phoneButton = new _FloatingActionButton();
        Grid.SetRow(phoneButton, 0);
        Grid.SetColumn(phoneButton, 2);
        phoneButton.HorizontalOptions = LayoutOptions.Center;
        phoneButton.VerticalOptions = LayoutOptions.Center;
        phoneButton.Style = (Style)FindStaticResource("FABMiniStyle");
        phoneButton.ImageSource = ImageResource("phone.png");
        phoneButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Phone1", converter: FindConverter("StringNotNullOrEmptyBoolConverter")));
        phoneButton.SetBinding(_FloatingActionButton.ClickedCommandProperty, new Binding("Phone1Command"));
        contactButtonsGrid.Children.Add(phoneButton);

        contentGrid.Children.Add(contactButtonsGrid);
        reservationFrame.SetValue(Border.ContentProperty, contentGrid);
        stackLayout.Children.Add(reservationFrame);
        categoryView.InnerContent = stackLayout;
        SetValue(ContentView.ContentProperty, categoryView);
    }

    private object FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        // With no current application, the comparison is false and the lookup falls through to the
        // exception.
        if (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) == true)
            return value;
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }

    private IValueConverter FindConverter(string key) => (IValueConverter)FindStaticResource(key);

    private static BindingBase Translate(string key) =>
        ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<BindingBase>)new LocalizationResourceManager.Maui.TranslateExtension { Text = key }).ProvideValue(null);

    private static ImageSource ImageResource(string source) =>
        ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = source }).ProvideValue(null);
}
