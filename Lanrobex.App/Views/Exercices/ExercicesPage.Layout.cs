/*
 * Builds the exercises page in code by setting a new ExercicesViewModel as the binding context,
 * stacking test controls inside a scrollable layout, and overlaying a loader bound to IsBusy.
 * Helper methods read app-wide resources and turn translation and image markup extensions into
 * bindings and image sources.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LocalizationResourceManager.Maui;
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Views.Shared;
using Lanrobex.App.ViewModels.Exercices;

namespace Lanrobex.App.Views.Exercices;

public partial class ExercicesPage : ContentPage
{
	/// <summary>
	/// exercicesPage is assigned early because the ClickedCommand bindings below use it as their
	/// source.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.MemberNotNullAttribute("exercicesPage")]
	private void InitializeComponent()
	{
		var nameScope = global::Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
		global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("exercicesPage", this);
		if (StyleId is null)
			StyleId = "exercicesPage";
		exercicesPage = this;

		SetValue(ContentPage.HideSoftInputOnTappedProperty, true);
		SetValue(Shell.TabBarIsVisibleProperty, true);
		SetValue(Shell.NavBarIsVisibleProperty, true);
		SetValue(BindableObject.BindingContextProperty, new ExercicesViewModel());

		var gridExercicesPage = new Grid();
		gridExercicesPage.BackgroundColor = GetResource<Color>("BackgroundColor");
		gridExercicesPage.SetValue(Element.AutomationIdProperty, "GridExercicesPage");

		var stackExercices = new StackLayout();
		stackExercices.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
		stackExercices.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
		stackExercices.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(20, 10, 20, 10));

		var lblTitleExercices = new Label();
		lblTitleExercices.SetValue(Label.TextProperty, "Mes cours");
		stackExercices.Children.Add(lblTitleExercices);

		var buttonTest = new Button();
		buttonTest.SetValue(Button.TextProperty, "ABC");
		buttonTest.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
		stackExercices.Children.Add(buttonTest);

		var dateInput1 = new BorderedDatePicker();
		dateInput1.SetBinding(BorderedDatePicker.ValidatableNullableDateProperty, "ValidatableDateTime2");
		dateInput1.SetValue(BorderedDatePicker.PlaceholderProperty, "XXX");
		stackExercices.Children.Add(dateInput1);

		var dateInput2 = new BorderedDatePicker();
		dateInput2.SetBinding(BorderedDatePicker.ValidatableNullableDateProperty, "ValidatableDateTime1");
		dateInput2.SetValue(BorderedDatePicker.PlaceholderProperty, "XXX");
		stackExercices.Children.Add(dateInput2);

		var dateInput = new BorderedDatePicker();
		dateInput.SetBinding(BorderedDatePicker.ValidatableNullableDateProperty, "ValidatableDateTime3");
		dateInput.SetValue(BorderedDatePicker.PlaceholderProperty, "XXX");
		stackExercices.Children.Add(dateInput);

		var btnViewOKCancelWithPicture = new Button();
		btnViewOKCancelWithPicture.SetValue(Button.TextProperty, "OKCancel with picture");
		btnViewOKCancelWithPicture.Style = GetResource<Style>("ButtonOutline");
		btnViewOKCancelWithPicture.Clicked += Button1_Clicked;
		stackExercices.Children.Add(btnViewOKCancelWithPicture);

		var btnViewOKWithPicture = new Button();
		btnViewOKWithPicture.SetValue(Button.TextProperty, "OK with picture");
		btnViewOKWithPicture.Style = GetResource<Style>("ButtonOutline");
		btnViewOKWithPicture.Clicked += Button2_Clicked;
		stackExercices.Children.Add(btnViewOKWithPicture);

		var btnViewOKWithoutPicture = new Button();
		btnViewOKWithoutPicture.SetValue(Button.TextProperty, "OK without picture");
		btnViewOKWithoutPicture.Style = GetResource<Style>("ButtonOutline");
		btnViewOKWithoutPicture.Clicked += Button3_Clicked;
		stackExercices.Children.Add(btnViewOKWithoutPicture);

		var btnOkLoaderPopup = new Button();
		btnOkLoaderPopup.SetValue(Button.TextProperty, "Loading Popup");
		btnOkLoaderPopup.Style = GetResource<Style>("ButtonOutline");
		btnOkLoaderPopup.Clicked += Button_Clicked4;
		stackExercices.Children.Add(btnOkLoaderPopup);

		var btnOkLoaderPopupTask2 = new Button();
		btnOkLoaderPopupTask2.SetValue(Button.TextProperty, "Loading Popup with image [Task]");
		btnOkLoaderPopupTask2.Style = GetResource<Style>("ButtonOutline");
		btnOkLoaderPopupTask2.Clicked += Button_Clicked5;
		stackExercices.Children.Add(btnOkLoaderPopupTask2);

		var btnOkLoaderPopupTask3 = new Button();
		btnOkLoaderPopupTask3.SetValue(Button.TextProperty, "Loading Popup with image + result [Task]");
		btnOkLoaderPopupTask3.Style = GetResource<Style>("ButtonOutline");
		btnOkLoaderPopupTask3.Clicked += Button_Clicked6;
		stackExercices.Children.Add(btnOkLoaderPopupTask3);

		var borderedPickerNew = new BorderedPicker();
		borderedPickerNew.SetBinding(BorderedPicker.ItemsSourceProperty, "TestValues");
		borderedPickerNew.SetBinding(BorderedPicker.SelectedItemProperty, "SelectedTestValue");
		borderedPickerNew.SetValue(BorderedPicker.DisplayMemberPathProperty, "");
		stackExercices.Children.Add(borderedPickerNew);

		var borderedPickerOld = new BorderedPicker();
		borderedPickerOld.SetBinding(BorderedPicker.ItemsSourceProperty, "TestValues");
		borderedPickerOld.SetBinding(BorderedPicker.SelectedItemProperty, "SelectedTestValue3");
		borderedPickerOld.SetValue(BorderedPicker.DisplayMemberPathProperty, "");
		stackExercices.Children.Add(borderedPickerOld);

		var formattedString = new FormattedString();

		var formattedTextDelete = new Span();
		formattedTextDelete.SetBinding(Span.TextProperty, Translate("Import_Step4_Delete"));
		formattedTextDelete.SetValue(Span.FontAttributesProperty, FontAttributes.Bold);
		formattedTextDelete.FontSize = GetResource<double>("MediumSize");
		formattedString.Spans.Add(formattedTextDelete);

		var formattedText = new Span();
		formattedText.SetBinding(Span.TextProperty, Translate("Import_Step4_DeleteMessage", "{0}"));
		formattedText.FontSize = GetResource<double>("MediumSize");
		formattedString.Spans.Add(formattedText);

		var newLineMedium = new Span();
		newLineMedium.SetValue(Span.TextProperty, Environment.NewLine);
		newLineMedium.FontSize = GetResource<double>("MediumSize");
		formattedString.Spans.Add(newLineMedium);

		var newLineMicro = new Span();
		newLineMicro.SetValue(Span.TextProperty, Environment.NewLine);
		newLineMicro.FontSize = GetResource<double>("MicroSize");
		formattedString.Spans.Add(newLineMicro);

		var formattedTextUpdateClient = new Span();
		formattedTextUpdateClient.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_Client"));
		formattedTextUpdateClient.FontSize = GetResource<double>("MidMediumSize");
		formattedString.Spans.Add(formattedTextUpdateClient);

		var formattedTextUpdateDog = new Span();
		formattedTextUpdateDog.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_Dog"));
		formattedTextUpdateDog.FontSize = GetResource<double>("MidMediumSize");
		formattedString.Spans.Add(formattedTextUpdateDog);

		var formattedTextUpdateDogInsert = new Span();
		formattedTextUpdateDogInsert.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_DogInsert"));
		formattedTextUpdateDogInsert.FontSize = GetResource<double>("MidMediumSize");
		formattedString.Spans.Add(formattedTextUpdateDogInsert);

		var checkBoxDelete = new LabeledSwitch();
		checkBoxDelete.SetValue(LabeledSwitch.FormattedTextProperty, formattedString);
		stackExercices.Children.Add(checkBoxDelete);

		var formattedStringLastImportedDate = new FormattedString();

		var formattedTextImportDelete = new Span();
		formattedTextImportDelete.SetBinding(Span.TextProperty, Translate("Import_Step4_Delete"));
		formattedTextImportDelete.FontSize = GetResource<double>("MediumSize");
		formattedStringLastImportedDate.Spans.Add(formattedTextImportDelete);

		var formattedTextImportResult = new Span();
		formattedTextImportResult.SetBinding(Span.TextProperty, Translate("Import_Step4_DeleteMessage", "{0}"));
		formattedTextImportResult.FontSize = GetResource<double>("MediumSize");
		formattedStringLastImportedDate.Spans.Add(formattedTextImportResult);

		var newLineExtraBig = new Span();
		newLineExtraBig.SetValue(Span.TextProperty, Environment.NewLine);
		newLineExtraBig.FontSize = GetResource<double>("ExtraBigSize");
		formattedStringLastImportedDate.Spans.Add(newLineExtraBig);

		var formattedTextLastImportedDate = new Span();
		formattedTextLastImportedDate.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_Client"));
		formattedTextLastImportedDate.FontSize = GetResource<double>("MidMediumSize");
		formattedStringLastImportedDate.Spans.Add(formattedTextLastImportedDate);

		var formattedTextLastImportedDateDog = new Span();
		formattedTextLastImportedDateDog.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_Dog"));
		formattedTextLastImportedDateDog.FontSize = GetResource<double>("MidMediumSize");
		formattedStringLastImportedDate.Spans.Add(formattedTextLastImportedDateDog);

		var formattedTextLastImportedDateDogInsert = new Span();
		formattedTextLastImportedDateDogInsert.SetBinding(Span.TextProperty, Translate("Import_Step4_UpdateCountFormat_DogInsert"));
		formattedTextLastImportedDateDogInsert.FontSize = GetResource<double>("MidMediumSize");
		formattedStringLastImportedDate.Spans.Add(formattedTextLastImportedDateDogInsert);

		var lblLastItemsImported = new Label();
		lblLastItemsImported.SetValue(Label.FormattedTextProperty, formattedStringLastImportedDate);
		stackExercices.Children.Add(lblLastItemsImported);

		var lblWebsite = new Label();
		lblWebsite.SetValue(Label.TextProperty, "COUCOU");
		lblWebsite.SetValue(VisualElement.IsEnabledProperty, false);
		lblWebsite.TextColor = GetResource<Color>("TextColorSub");
		stackExercices.Children.Add(lblWebsite);

		var lblText = new Label();
		lblText.SetValue(Label.TextProperty, "Un super <strong>Text</strong> en gras");
		lblText.SetValue(Label.TextTypeProperty, TextType.Html);
		lblText.SetValue(Label.LineBreakModeProperty, LineBreakMode.WordWrap);
		lblText.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
		stackExercices.Children.Add(lblText);

		var lblText2 = new Label();
		lblText2.SetValue(Label.TextTypeProperty, TextType.Html);
		lblText2.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Small, typeof(Label)));
		lblText2.SetValue(Label.TextProperty, "This is <strong style=\"color:red\">HTML</strong> text.");
		stackExercices.Children.Add(lblText2);

		var horStackExercices = new StackLayout();
		horStackExercices.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);

		var customImageButtonExercices = new _ImageButton();
		customImageButtonExercices.SetValue(_ImageButton.ImageSourceProperty, ImageResource("share_24px.png"));
		customImageButtonExercices.SetValue(_ImageButton.ImageHeightRequestProperty, 24.0);
		customImageButtonExercices.SetValue(_ImageButton.ImageWidthRequestProperty, 24.0);
		customImageButtonExercices.SetValue(_ImageButton.TextProperty, "Click me 1!");
		customImageButtonExercices.FontSize = GetResource<double>("BigSize");
		horStackExercices.Children.Add(customImageButtonExercices);

		var gridViewExercices = new Grid();
		var customImageButtonExercices2 = new _ImageButton();
		customImageButtonExercices2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
		customImageButtonExercices2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
		customImageButtonExercices2.SetValue(_ImageButton.ImageSourceProperty, ImageResource("share_24px.png"));
		customImageButtonExercices2.SetValue(_ImageButton.ImageHeightRequestProperty, 24.0);
		customImageButtonExercices2.SetValue(_ImageButton.ImageWidthRequestProperty, 24.0);
		customImageButtonExercices2.SetValue(_ImageButton.TextProperty, "Click me !");
		customImageButtonExercices2.SetValue(_ImageButton.TextColorProperty, Colors.Red);
		customImageButtonExercices2.SetValue(_ImageButton.ButtonBackgroundColorProperty, Colors.Yellow);
		customImageButtonExercices2.SetBinding(_ImageButton.ClickedCommandProperty, new Binding("ClickedCommand", source: exercicesPage));
		customImageButtonExercices2.SetValue(VisualElement.WidthRequestProperty, 100.0);
		customImageButtonExercices2.SetValue(VisualElement.HeightRequestProperty, 100.0);
		gridViewExercices.Children.Add(customImageButtonExercices2);
		horStackExercices.Children.Add(gridViewExercices);

		var customImageButtonExercices1 = new _ImageButton();
		customImageButtonExercices1.SetValue(_ImageButton.ImageSourceProperty, ImageResource("ready_icon_13.png"));
		customImageButtonExercices1.SetValue(_ImageButton.ImageHeightRequestProperty, 100.0);
		customImageButtonExercices1.SetValue(_ImageButton.ImageWidthRequestProperty, 100.0);
		customImageButtonExercices1.SetValue(_ImageButton.TextProperty, "Click me !");
		customImageButtonExercices1.SetValue(_ImageButton.TextColorProperty, Colors.White);
		customImageButtonExercices1.SetValue(_ImageButton.ButtonBackgroundColorProperty, Colors.Blue);
		customImageButtonExercices1.SetBinding(_ImageButton.ClickedCommandProperty, new Binding("ClickedCommand", source: exercicesPage));
		horStackExercices.Children.Add(customImageButtonExercices1);
		stackExercices.Children.Add(horStackExercices);

		var icone1 = new Label();
		icone1.SetValue(Label.FontFamilyProperty, "FA-S");
		icone1.SetValue(Label.TextProperty, "♂");
		stackExercices.Children.Add(icone1);

		var multipleIcon = new Label();
		multipleIcon.SetValue(Label.FontFamilyProperty, "FA-S");
		var formattedStringIcons = new FormattedString();
		var maleIcon = new Span();
		maleIcon.SetValue(Span.TextProperty, "♂");
		maleIcon.SetValue(Span.FontFamilyProperty, "FA-S");
		maleIcon.SetValue(Span.FontSizeProperty, Device.GetNamedSize(NamedSize.Title, typeof(Span)));
		maleIcon.SetValue(Span.TextColorProperty, Colors.Aqua);
		formattedStringIcons.Spans.Add(maleIcon);
		var femaleIcon = new Span();
		femaleIcon.SetValue(Span.TextProperty, "♀");
		femaleIcon.SetValue(Span.FontFamilyProperty, "FA-S");
		formattedStringIcons.Spans.Add(femaleIcon);
		var genericRelationIcon = new Span();
		genericRelationIcon.SetValue(Span.TextProperty, "⚥");
		genericRelationIcon.SetValue(Span.FontFamilyProperty, "FA-S");
		formattedStringIcons.Spans.Add(genericRelationIcon);
		multipleIcon.SetValue(Label.FormattedTextProperty, formattedStringIcons);
		stackExercices.Children.Add(multipleIcon);

		var btnNewClient = new Button();
		btnNewClient.SetValue(Button.TextProperty, "New Client");
		btnNewClient.Clicked += Button_Clicked_1;
		stackExercices.Children.Add(btnNewClient);

		var btnImportClients = new Button();
		btnImportClients.SetValue(Button.TextProperty, "Import Clients");
		btnImportClients.Clicked += Button_Clicked_Import;
		stackExercices.Children.Add(btnImportClients);

		var labeledSwitchV1 = new LabeledSwitch();
		labeledSwitchV1.SetValue(LabeledSwitch.TextProperty, "HelloV1");
		labeledSwitchV1.SetValue(LabeledSwitch.IsCheckedProperty, true);
		stackExercices.Children.Add(labeledSwitchV1);

		var labeledSwitchV2 = new LabeledSwitch();
		labeledSwitchV2.SetValue(LabeledSwitch.TextProperty, "HelloV2");
		labeledSwitchV2.SetValue(LabeledSwitch.IsCheckedProperty, false);
		stackExercices.Children.Add(labeledSwitchV2);

		var labeledCheckboxV1 = new LabeledCheckbox();
		labeledCheckboxV1.SetValue(LabeledCheckbox.TextProperty, "HelloV1");
		labeledCheckboxV1.SetValue(LabeledCheckbox.IsCheckedProperty, (bool?)true);
		labeledCheckboxV1.SetValue(VisualElement.IsEnabledProperty, false);
		stackExercices.Children.Add(labeledCheckboxV1);

		var labeledCheckboxV2 = new LabeledCheckbox();
		labeledCheckboxV2.SetValue(LabeledCheckbox.TextProperty, "HelloV2");
		labeledCheckboxV2.SetValue(LabeledCheckbox.IsCheckedProperty, (bool?)false);
		labeledCheckboxV2.SetValue(VisualElement.IsEnabledProperty, true);
		stackExercices.Children.Add(labeledCheckboxV2);

		var customScrollView = new VerticalScrollableLayoutView();
		customScrollView.AddContent = stackExercices;
		gridExercicesPage.Children.Add(customScrollView);

		var loaderControl = new _ActivityIndicatorView();
		loaderControl.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
		gridExercicesPage.Children.Add(loaderControl);

		SetValue(ContentPage.ContentProperty, gridExercicesPage);
	}

	private static T GetResource<T>(string key)
	{
		// The cast is unchecked, so a resource of another type throws InvalidCastException.
		return (T)Microsoft.Maui.Controls.Application.Current!.Resources[key];
	}

	private static BindingBase Translate(string text, string? stringFormat = null)
	{
		var extension = new TranslateExtension { Text = text };
		// StringFormat is left unset unless given; the delete-message spans pass "{0}".
		if (stringFormat != null)
			extension.StringFormat = stringFormat;
		return ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension<BindingBase>)extension).ProvideValue(new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider());
	}

	private static ImageSource ImageResource(string source)
	{
		var extension = new ImageResourceExtension { Source = source };
		return ((global::Microsoft.Maui.Controls.Xaml.IMarkupExtension<ImageSource>)extension).ProvideValue(new global::Microsoft.Maui.Controls.Xaml.Internals.XamlServiceProvider());
	}
}
