using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

#nullable disable

[XamlCompilation(XamlCompilationOptions.Compile)]
[XamlFilePath("Views\\Reservations\\InsertUpdate\\Shared\\_CreateReservationContentMembershipView.xaml")]
public partial class _CreateReservationContentMembershipView : ContentView
{
	[GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
	private void InitializeComponent()
	{
		Resources.Add("EqualConverter", new EqualConverter());
		Resources.Add("CollectionToFirstElementConverter", new CollectionToFirstElementConverter());
		Resources.Add("Zero", 0m);

		var mainLayout = new StackLayout();

		var titleLabel = new Label();
		titleLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_ReservationMembership"));
		titleLabel.Style = (Style)FindResource("ItemTitleLabelStyle");
		mainLayout.Children.Add(titleLabel);

		var paymentTypeControl = new SfSegmentedControl
		{
			WidthRequest = 360d,
			HeightRequest = 50d
		};
		paymentTypeControl.SetValue(SfSegmentedControl.SegmentHeightProperty, 50d);
		paymentTypeControl.SetValue(SfSegmentedControl.CornerRadiusProperty, new CornerRadius(25d));
		paymentTypeControl.SetValue(SfSegmentedControl.VisibleSegmentsCountProperty, 3);
		paymentTypeControl.Background = (Color)FindResource("WhiteColor");
		paymentTypeControl.Stroke = (Color)FindResource("BorderColor");
		paymentTypeControl.SetBinding(SfSegmentedControl.SelectedIndexProperty, new Binding("SelectedPaymentTypeIndex", BindingMode.TwoWay));
		paymentTypeControl.BackgroundColor = Colors.Transparent;
		paymentTypeControl.SetBinding(SfSegmentedControl.ItemsSourceProperty, new Binding("PaymentTypes"));
		var segmentTextStyle = new SegmentTextStyle
		{
			TextColor = (Color)FindResource("TextColor")
		};
		paymentTypeControl.SetValue(SfSegmentedControl.TextStyleProperty, segmentTextStyle);
		var selectionIndicatorSettings = new SelectionIndicatorSettings
		{
			Background = (Brush)FindResource("ExtraLightAccentColor")
		};
		paymentTypeControl.SetValue(SfSegmentedControl.SelectionIndicatorSettingsProperty, selectionIndicatorSettings);
		mainLayout.Children.Add(paymentTypeControl);

		// Membership payment
		var membershipSection = new StackLayout();
		membershipSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPaymentTypeIndex", converter: (IValueConverter)FindResource("EqualConverter"), converterParameter: CreateReservationContentViewModel.PaymentTypeIndexMembership));

		var membershipTitleLabel = new Label();
		membershipTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Memberships", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));
		membershipTitleLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_Membership_MembershipTitle"));
		membershipSection.Children.Add(membershipTitleLabel);

		var membershipList = new StackLayout();
		membershipList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Memberships"));
		membershipList.SetValue(RadioButtonGroup.GroupNameProperty, "Memberships");
		membershipList.SetBinding(RadioButtonGroup.SelectedValueProperty, new Binding("SelectedMembershipActivityId"));
		var noMembershipLabel = new Label();
		noMembershipLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_UnavailableNoMembership"));
		BindableLayout.SetEmptyView(membershipList, noMembershipLabel);
		var membershipTemplate = new DataTemplate();
		var membershipTemplateLoader = new MembershipTemplate
		{
			parentValues = new object[] { membershipTemplate, membershipList, membershipSection, mainLayout, this },
			root = this
		};
		membershipTemplate.LoadTemplate = membershipTemplateLoader.LoadDataTemplate;
		BindableLayout.SetItemTemplate(membershipList, membershipTemplate);
		membershipSection.Children.Add(membershipList);

		var costInUnitSection = new StackLayout();
		costInUnitSection.SetBinding(VisualElement.IsVisibleProperty, new Binding("Memberships", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));

		var costInUnitTitleLabel = new Label();
		costInUnitTitleLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_Membership_CostInUnitTitle"));
		costInUnitTitleLabel.Style = (Style)FindResource("FieldHeaderLabelStyle");
		costInUnitSection.Children.Add(costInUnitTitleLabel);

		var costInUnitRow = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			Spacing = 10d
		};

		var costInUnitEntry = new BorderedNumericEntry();
		costInUnitEntry.SetBinding(BorderedNumericEntry.ValueProperty, new Binding("CostInUnit.Value"));
		costInUnitEntry.SetValue(BorderedNumericEntry.CustomFormatProperty, "N0");
		costInUnitEntry.SetValue(BorderedNumericEntry.AllowNullProperty, false);
		costInUnitEntry.SetValue(BorderedNumericEntry.UpDownPlacementModeProperty, NumericEntryUpDownPlacementMode.Inline);
		costInUnitEntry.WidthRequest = 180d;
		costInUnitEntry.SetBinding(VisualElement.IsEnabledProperty, new Binding("SelectedMembershipActivity.IsUnlimited", converter: (IValueConverter)FindResource("InverseBoolConverter")));
		costInUnitEntry.SetValue(BorderedNumericEntry.MinimumProperty, 0d);
		costInUnitEntry.SetBinding(BorderedNumericEntry.PlaceholderProperty, Translate("CreateReservation_Step2_CostInUnitPlaceholder"));
		costInUnitRow.Children.Add(costInUnitEntry);

		var costInUnitInfoEffects = new SfEffectsView
		{
			Margin = new Thickness(0d, 10d, 0d, 0d),
			VerticalOptions = LayoutOptions.Center
		};
		costInUnitInfoEffects.SetBinding(SfEffectsView.TouchDownCommandProperty, new Binding("ShowCostInUnitInfoCommand"));
		var helpImage = new Image
		{
			Source = ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = "help_circle.png" }).ProvideValue(null),
			HeightRequest = 24d,
			WidthRequest = 24d,
			VerticalOptions = LayoutOptions.Center
		};
		costInUnitInfoEffects.Content = helpImage;
		costInUnitRow.Children.Add(costInUnitInfoEffects);
		costInUnitSection.Children.Add(costInUnitRow);

		var costInUnitErrorLabel = new Label
		{
			Style = (Style)FindResource("ValidationErrorLabelStyle")
		};
		costInUnitErrorLabel.SetBinding(Label.TextProperty, new Binding("CostInUnit.Errors", converter: (IValueConverter)FindResource("CollectionToFirstElementConverter")));
		costInUnitErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CostInUnit.Errors", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));
		costInUnitSection.Children.Add(costInUnitErrorLabel);

		membershipSection.Children.Add(costInUnitSection);
		mainLayout.Children.Add(membershipSection);

		// Paid
		var paidGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star)),
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto)),
			RowSpacing = 0d
		};
		paidGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPaymentTypeIndex", converter: (IValueConverter)FindResource("EqualConverter"), converterParameter: CreateReservationContentViewModel.PaymentTypeIndexPaid));

		var paidTitleLabel = new Label();
		Grid.SetRow(paidTitleLabel, 0);
		Grid.SetColumn(paidTitleLabel, 0);
		Grid.SetColumnSpan(paidTitleLabel, 2);
		paidTitleLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_Paid_Title"));
		paidGrid.Children.Add(paidTitleLabel);

		var priceEntry = new BorderedNumericEntry();
		Grid.SetRow(priceEntry, 1);
		Grid.SetColumn(priceEntry, 0);
		priceEntry.WidthRequest = 120d;
		priceEntry.SetValue(BorderedNumericEntry.AllowNullProperty, false);
		priceEntry.SetBinding(BorderedNumericEntry.ValueProperty, new Binding("Price.Value"));
		priceEntry.SetValue(BorderedNumericEntry.MinimumProperty, 0d);
		priceEntry.SetValue(BorderedNumericEntry.CustomFormatProperty, "N2");
		priceEntry.SetBinding(BorderedNumericEntry.PlaceholderProperty, Translate("CreateReservation_Step2_Paid_Price_Placeholder"));
		priceEntry.SetValue(BorderedNumericEntry.UpDownPlacementModeProperty, NumericEntryUpDownPlacementMode.Hidden);
		paidGrid.Children.Add(priceEntry);

		var currencyLabel = new Label
		{
			VerticalOptions = LayoutOptions.Center
		};
		Grid.SetRow(currencyLabel, 1);
		Grid.SetColumn(currencyLabel, 1);
		currencyLabel.SetBinding(Label.TextProperty, new Binding("CurrencySymbol"));
		paidGrid.Children.Add(currencyLabel);

		var priceErrorLabel = new Label();
		Grid.SetRow(priceErrorLabel, 2);
		Grid.SetColumn(priceErrorLabel, 0);
		Grid.SetColumnSpan(priceErrorLabel, 3);
		priceErrorLabel.Style = (Style)FindResource("ValidationErrorLabelStyle");
		priceErrorLabel.SetBinding(Label.TextProperty, new Binding("Price.Errors", converter: (IValueConverter)FindResource("CollectionToFirstElementConverter")));
		priceErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Price.Errors", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));
		paidGrid.Children.Add(priceErrorLabel);

		mainLayout.Children.Add(paidGrid);

		// Free
		var freeGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Auto)),
			RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto))
		};
		freeGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedPaymentTypeIndex", converter: (IValueConverter)FindResource("EqualConverter"), converterParameter: CreateReservationContentViewModel.PaymentTypeIndexFree));

		var freeTitleLabel = new Label();
		Grid.SetRow(freeTitleLabel, 0);
		Grid.SetColumn(freeTitleLabel, 0);
		freeTitleLabel.SetBinding(Label.TextProperty, Translate("CreateReservation_Step2_Free_Title"));
		freeGrid.Children.Add(freeTitleLabel);

		mainLayout.Children.Add(freeGrid);

		Content = mainLayout;
	}

	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
		{
			return value;
		}
		if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out value))
		{
			return value;
		}
		throw new KeyNotFoundException($"StaticResource not found for key {key}");
	}

	private static BindingBase Translate(string key)
	{
		return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
	}
}
