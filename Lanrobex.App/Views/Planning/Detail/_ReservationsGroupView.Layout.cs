/*
 * Builds the reservations section in code as a titled category containing an empty-state label, a
 * select-all row with a count, a bound list of reservation items and action links. The action link
 * labels switch between singular and plural wording by checked count, and most parts show or hide
 * depending on whether the bound Reservations collection has items.
 */
using global::Microsoft.Maui;
using global::Microsoft.Maui.Controls;
using global::Microsoft.Maui.Controls.Internals;
using global::Microsoft.Maui.Controls.Xaml;
using global::Lanrobex.App.Controls;
using global::Lanrobex.App.Converters;
using global::Lanrobex.App.Extensions;
using global::Lanrobex.App.Views.Shared;
using global::LocalizationResourceManager.Maui;
using global::Syncfusion.Maui.Buttons;
using global::System;

namespace Lanrobex.App.Views.Planning.Detail;

public partial class _ReservationsGroupView : ContentView
{
	private void InitializeComponent()
	{
		NameScope nameScope = NameScope.GetNameScope(this) as NameScope ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);

		Resources.Add("CanceledLockedToBackgroundColorMultiConverter", new CanceledLockedToBackgroundColorMultiConverter());
		Resources.Add("DeleteButtonTextConverter", CreateSingularPluralConverter(
			"Appointment_Reservations_DeleteReservation_Singular",
			"Appointment_Reservations_DeleteReservation_PluralFormat"));
		Resources.Add("SendEmailSMSButtonTextConverter", CreateSingularPluralConverter(
			"Appointment_Reservations_SendEmailAndSMS_Singular",
			"Appointment_Reservations_SendEmailAndSMS_PluralFormat"));
		Resources.Add("AddNoteButtonTextConverter", CreateSingularPluralConverter(
			"Appointment_Reservations_AddNote_Singular",
			"Appointment_Reservations_AddNote_PluralFormat"));

		CategoryView categoryView = new CategoryView();
		categoryView.SetBinding(CategoryView.TitleProperty, Translate("Appointment_Separator_Reservations"));
		categoryView.SetBinding(CategoryView.UseDisabledBackgroundProperty, new Binding("IsAppointmentCanceled"));

		StackLayout contentLayout = new StackLayout();

		Label noReservationLabel = new Label();
		noReservationLabel.SetBinding(Label.TextProperty, Translate("Appointment_NoReservation_Text"));
		noReservationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolInverseConverter")));
		noReservationLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
		contentLayout.Children.Add(noReservationLabel);

		StackLayout selectAllLayout = new StackLayout();
		selectAllLayout.Orientation = StackOrientation.Horizontal;
		selectAllLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolConverter")));

		SfCheckBox selectAllCheckBox = new SfCheckBox();
		selectAllCheckBox.SetValue(SfCheckBox.IsThreeStateProperty, false);
		selectAllCheckBox.SetBinding(SfCheckBox.IsCheckedProperty, new Binding("AreAllReservationsChecked"));
		selectAllCheckBox.HorizontalOptions = LayoutOptions.Start;
		selectAllLayout.Children.Add(selectAllCheckBox);

		Label selectAllLabel = new Label();
		selectAllLabel.SetBinding(Label.TextProperty, Translate("Generic_SelectAll"));
		selectAllLabel.HorizontalOptions = LayoutOptions.Start;
		selectAllLabel.VerticalOptions = LayoutOptions.Center;
		selectAllLabel.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ItemBodyMicroLabelStyle");
		selectAllLayout.Children.Add(selectAllLabel);

		Label reservationCountLabel = new Label();
		reservationCountLabel.SetBinding(Label.TextProperty, new Binding("ReservationCountText"));
		reservationCountLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
		reservationCountLabel.VerticalOptions = LayoutOptions.Center;
		reservationCountLabel.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ItemBodyMicroLabelStyle");
		selectAllLayout.Children.Add(reservationCountLabel);
		contentLayout.Children.Add(selectAllLayout);

		StackLayout reservationsLayout = new StackLayout();
		reservationsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Reservations"));
		reservationsLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolConverter")));
		reservationsLayout.VerticalOptions = LayoutOptions.Start;
		reservationsLayout.Spacing = 10.0;
		reservationsLayout.Margin = new Thickness(0.0, 10.0, 0.0, 20.0);

		DataTemplate reservationTemplate = new DataTemplate();
		ReservationItemTemplate templateLoader = new ReservationItemTemplate();
		templateLoader._scope0 = nameScope;
		templateLoader._scope1 = nameScope;
		templateLoader._scope2 = nameScope;
		templateLoader._scope3 = nameScope;
		templateLoader._scope4 = nameScope;
		templateLoader._scope5 = nameScope;
		templateLoader._scope6 = nameScope;
		templateLoader._scope7 = nameScope;
		templateLoader._scope8 = nameScope;
		templateLoader._scope9 = nameScope;
		templateLoader._scope10 = nameScope;
		templateLoader._scope11 = nameScope;
		templateLoader._scope12 = nameScope;
		templateLoader._scope13 = nameScope;
		templateLoader._scope14 = nameScope;
		templateLoader._scope15 = nameScope;
		templateLoader._scope16 = nameScope;
		templateLoader._scope17 = nameScope;
		templateLoader._scope18 = nameScope;
		templateLoader._scope19 = nameScope;
		templateLoader._scope20 = nameScope;
		templateLoader._scope21 = nameScope;
		templateLoader._scope22 = nameScope;
		templateLoader._scope23 = nameScope;
		templateLoader._scope24 = nameScope;
		templateLoader._scope25 = nameScope;
		templateLoader._scope26 = nameScope;
		templateLoader._scope27 = nameScope;
		templateLoader._scope28 = nameScope;
		templateLoader._scope29 = nameScope;
		templateLoader._scope30 = nameScope;
		templateLoader._scope31 = nameScope;
		templateLoader._scope32 = nameScope;
		templateLoader._scope33 = nameScope;
		templateLoader._scope34 = nameScope;
		templateLoader._scope35 = nameScope;
		templateLoader._scope36 = nameScope;
		templateLoader._scope37 = nameScope;
		templateLoader._scope38 = nameScope;
		templateLoader._scope39 = nameScope;
		templateLoader._scope40 = nameScope;
		templateLoader._scope41 = nameScope;
		templateLoader._scope42 = nameScope;
		templateLoader._scope43 = nameScope;
		templateLoader._scope44 = nameScope;
		templateLoader._scope45 = nameScope;
		templateLoader._scope46 = nameScope;
		templateLoader._scope47 = nameScope;
		templateLoader._scope48 = nameScope;
		templateLoader._scope49 = nameScope;
		templateLoader._scope50 = nameScope;
		templateLoader._scope51 = nameScope;
		templateLoader._scope52 = nameScope;
		templateLoader._scope53 = nameScope;
		templateLoader._scope54 = nameScope;
		templateLoader._scope55 = nameScope;
		templateLoader._scope56 = nameScope;
		templateLoader._scope57 = nameScope;
		templateLoader._scope58 = nameScope;
		templateLoader._scope59 = nameScope;
		templateLoader._scope60 = nameScope;
		templateLoader._scope61 = nameScope;
		templateLoader._scope62 = nameScope;
		templateLoader._scope63 = nameScope;
		templateLoader._scope64 = nameScope;
		templateLoader._scope65 = nameScope;
		templateLoader._scope66 = nameScope;
		templateLoader._scope67 = nameScope;
		templateLoader._scope68 = nameScope;
		templateLoader._scope69 = nameScope;
		templateLoader._scope70 = nameScope;
		templateLoader._scope71 = nameScope;
		templateLoader._scope72 = nameScope;
		templateLoader._scope73 = nameScope;
		templateLoader._scope74 = nameScope;
		templateLoader._scope75 = nameScope;
		templateLoader._scope76 = nameScope;
		templateLoader._scope77 = nameScope;
		templateLoader._scope78 = nameScope;
		templateLoader._scope79 = nameScope;
		templateLoader._scope80 = nameScope;
		templateLoader._scope81 = nameScope;
		templateLoader._scope82 = nameScope;
		templateLoader._scope83 = nameScope;
		templateLoader._scope84 = nameScope;
		templateLoader._scope85 = nameScope;
		templateLoader._scope86 = nameScope;
		templateLoader._scope87 = nameScope;
		templateLoader._scope88 = nameScope;
		templateLoader._scope89 = nameScope;
		templateLoader._scope90 = nameScope;
		templateLoader._scope91 = nameScope;
		templateLoader._scope92 = nameScope;
		templateLoader._scope93 = nameScope;
		templateLoader._scope94 = nameScope;
		templateLoader._scope95 = nameScope;
		templateLoader._scope96 = nameScope;
		templateLoader._scope97 = nameScope;
		templateLoader._scope98 = nameScope;
		templateLoader._scope99 = nameScope;
		templateLoader._scope100 = nameScope;
		templateLoader._scope101 = nameScope;
		templateLoader._scope102 = nameScope;
		templateLoader._scope103 = nameScope;
		templateLoader._scope104 = nameScope;
		templateLoader._scope105 = nameScope;
		templateLoader._scope106 = nameScope;
		templateLoader._scope107 = nameScope;
		templateLoader._scope108 = nameScope;
		templateLoader._scope109 = nameScope;
		templateLoader._scope110 = nameScope;
		templateLoader._scope111 = nameScope;
		templateLoader._scope112 = nameScope;
		templateLoader._scope113 = nameScope;
		templateLoader._scope114 = nameScope;
		templateLoader._scope115 = nameScope;
		templateLoader._scope116 = nameScope;
		templateLoader._scope117 = nameScope;
		templateLoader._scope118 = nameScope;
		templateLoader._scope119 = nameScope;
		templateLoader._scope120 = nameScope;
		templateLoader._scope121 = nameScope;
		templateLoader._scope122 = nameScope;
		templateLoader._scope123 = nameScope;
		templateLoader._scope124 = nameScope;
		templateLoader._scope125 = nameScope;
		templateLoader._scope126 = nameScope;
		templateLoader._scope127 = nameScope;
		templateLoader._scope128 = nameScope;
		templateLoader._scope129 = nameScope;
		templateLoader._scope130 = nameScope;
		templateLoader._scope131 = nameScope;
		templateLoader._scope132 = nameScope;
		templateLoader._scope133 = nameScope;
		templateLoader._scope134 = nameScope;
		templateLoader._scope135 = nameScope;
		templateLoader._scope136 = nameScope;
		templateLoader._scope137 = nameScope;
		templateLoader._scope138 = nameScope;
		templateLoader._scope139 = nameScope;
		templateLoader._scope140 = nameScope;
		templateLoader._scope141 = nameScope;
		templateLoader.parentValues = new object[5]
		{
			reservationTemplate, reservationsLayout, contentLayout, categoryView, this
		};
		templateLoader.root = this;
		reservationTemplate.LoadTemplate = templateLoader.LoadDataTemplate;
		reservationsLayout.SetValue(BindableLayout.ItemTemplateProperty, reservationTemplate);
		contentLayout.Children.Add(reservationsLayout);

		StackLayout actionsLayout = new StackLayout();

		BoxView separator = new BoxView();
		separator.HeightRequest = 1.0;
		separator.Color = FindResource<global::Microsoft.Maui.Graphics.Color>("BorderColor");
		actionsLayout.Children.Add(separator);

		LabeledImage addReservationButton = new LabeledImage();
		addReservationButton.SetBinding(LabeledImage.ClickedCommandProperty, new Binding("AddReservationCommand"));
		addReservationButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAppointmentCanceled", converter: FindResource<IValueConverter>("InverseBoolConverter")));
		addReservationButton.SetBinding(LabeledImage.TextProperty, Translate("Appointment_Reservations_AddReservation"));
		addReservationButton.SetValue(LabeledImage.ImageSourceProperty, ImageResource("add_24px.png"));
		addReservationButton.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ImageLinkLabelStyle");
		actionsLayout.Children.Add(addReservationButton);

		LabeledImage cancelReservationsButton = new LabeledImage();
		cancelReservationsButton.SetBinding(LabeledImage.ClickedCommandProperty, new Binding("CancelReservationsCommand"));
		cancelReservationsButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAnyReservationCancelableChecked"));
		cancelReservationsButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolConverter")));
		cancelReservationsButton.SetBinding(LabeledImage.TextProperty, new Binding("CheckedReservationCountCancelable", converter: FindResource<IValueConverter>("DeleteButtonTextConverter")));
		cancelReservationsButton.SetValue(LabeledImage.ImageSourceProperty, ImageResource("close_24px.png"));
		cancelReservationsButton.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ImageLinkLabelStyle");
		actionsLayout.Children.Add(cancelReservationsButton);

		LabeledImage sendMessageButton = new LabeledImage();
		sendMessageButton.SetBinding(LabeledImage.ClickedCommandProperty, new Binding("SendMessageCommand"));
		sendMessageButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAnyReservationChecked"));
		sendMessageButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolConverter")));
		sendMessageButton.SetBinding(LabeledImage.TextProperty, new Binding("CheckedReservationCount", converter: FindResource<IValueConverter>("SendEmailSMSButtonTextConverter")));
		sendMessageButton.SetValue(LabeledImage.ImageSourceProperty, ImageResource("message.png"));
		sendMessageButton.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ImageLinkLabelStyle");
		actionsLayout.Children.Add(sendMessageButton);

		LabeledImage addNoteButton = new LabeledImage();
		addNoteButton.SetBinding(LabeledImage.ClickedCommandProperty, new Binding("AddNoteCommand"));
		addNoteButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsAnyReservationChecked"));
		addNoteButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("Reservations", converter: FindResource<IValueConverter>("CollectionToBoolConverter")));
		addNoteButton.SetBinding(LabeledImage.TextProperty, new Binding("CheckedReservationCount", converter: FindResource<IValueConverter>("AddNoteButtonTextConverter")));
		addNoteButton.SetValue(LabeledImage.ImageSourceProperty, ImageResource("format_quote_close_add.png"));
		addNoteButton.Style = FindResource<global::Microsoft.Maui.Controls.Style>("ImageLinkLabelStyle");
		actionsLayout.Children.Add(addNoteButton);

		contentLayout.Children.Add(actionsLayout);
		categoryView.InnerContent = contentLayout;
		Content = categoryView;
	}

	private static BindingBase Translate(string key)
	{
		return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
	}

	private static ImageSource ImageResource(string source)
	{
		return ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = source }).ProvideValue(null);
	}

	private static IValueConverter CreateSingularPluralConverter(string singularKey, string pluralKey)
	{
		IntToStringFormatSingularPluralConverter converter = new IntToStringFormatSingularPluralConverter();
		converter.SetBinding(IntToStringFormatSingularPluralConverter.SingularProperty, Translate(singularKey));
		converter.SetBinding(IntToStringFormatSingularPluralConverter.PluralProperty, Translate(pluralKey));
		return ((IMarkupExtension<IValueConverter>)converter).ProvideValue(null);
	}

	/// <summary>
	/// Local resources take precedence over application resources, so the converters added at the
	/// start of InitializeComponent must be registered before any FindResource call asks for them.
	/// </summary>
	private T FindResource<T>(string key)
	{
		if (Resources.TryGetValue(key, out object value))
		{
			return (T)value;
		}
		return (T)Microsoft.Maui.Controls.Application.Current.Resources[key];
	}
}
