using System;
using System.Collections.Immutable;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Xml.Schema;
using Microsoft.Maui;
using Microsoft.Maui.Accessibility;
using Microsoft.Maui.Animations;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
#if ANDROID
using Microsoft.Maui.Controls.PlatformConfiguration;
#endif
#if ANDROID
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
#endif
#if ANDROID
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
#endif
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Maps;
using Color=Microsoft.Maui.Graphics.Color;
using IImage=Microsoft.Maui.Graphics.IImage;
using ListView=Microsoft.Maui.Controls.ListView;
using DataTable=System.Data.DataTable;
using DataTableReader=System.Data.DataTableReader;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Net.NetworkInformation;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Web;
using System.Linq.Expressions;
using CommunityToolkit.Maui.ImageSources;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LocalizationResourceManager.Maui;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.GridCommon.ScrollAxis;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Internals.Popup.Helper;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.ProgressBar;
using Syncfusion.Maui.Scheduler;
using Syncfusion.Maui.Scheduler.Picker;
using Syncfusion.Maui.Sliders;
using SkiaSharp.Views.Maui;
using SkiaSharp.Views.Maui.Controls;
using Mopups.Extensions;
using Mopups.Interfaces;
using Mopups.Pages;
using Lanrobex.App.Converters;
using Lanrobex.App.Controls;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Models;
using Lanrobex.App.Services.Connectivity;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Lanrobex.App.ViewModels.Closures;
using Lanrobex.App.ViewModels.Dashboard;
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.App.ViewModels.Planning;
using Lanrobex.App.Views.Closures.InsertUpdate;
using Lanrobex.App.Views.Closures;
using Lanrobex.App.Views.Dashboard;
using Lanrobex.App.Views.Planning.List;
using Lanrobex.App.Views.Planning;
using Lanrobex.App.Views.Shared;
using Application=Microsoft.Maui.Controls.Application;
namespace Lanrobex.App.Views.Closures.InsertUpdate;

public partial class _CancelReservationStepView : ContentView
{
	private _CancelReservationStepView cancelReservationStepView;

	public _CancelReservationStepView()
	{
		InitializeComponent();
	}

	private void InitializeComponent()
	{
		var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("cancelReservationStepView", this);
		if (StyleId == null)
			StyleId = "cancelReservationStepView";
		cancelReservationStepView = this;

		Resources.Add("ActionCancelReservationSingularPluralConverter", CreateSingularPluralConverter(
			"ClosureCancelReservation_Actions_CancelReservationFormat_Singular",
			"ClosureCancelReservation_Actions_CancelReservationFormat_Plural"));
		Resources.Add("SelectedReservationCountSingularPluralConverter", CreateSingularPluralConverter(
			"ClosureCancelReservation_SelectedReservationCountFormat_Singular",
			"ClosureCancelReservation_SelectedReservationCountFormat_Plural"));
		Resources.Add("SelectedAppointmentCountSingularPluralConverter", CreateSingularPluralConverter(
			"ClosureCancelReservation_SelectedAppointmentCountFormat_Singular",
			"ClosureCancelReservation_SelectedAppointmentCountFormat_Plural"));
		Resources.Add("EqualConverter", new EqualConverter());

		var root = new StackLayout { Spacing = 20 };

		// Empty state and action choice
		var actionsContent = new StackLayout { Spacing = 20 };

		var emptyState = new StackLayout
		{
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(20)
		};
		emptyState.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppointmentLists", converter: new CollectionToBoolInverseConverter()));

		var emptyStateImage = new Image { Aspect = Microsoft.Maui.Aspect.AspectFit };
		emptyStateImage.Source = ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = "cancel_reservations_empty_state.png" }).ProvideValue(null);
		emptyStateImage.Style = (Style)FindResource("HeaderImageStyle");
		emptyStateImage.HorizontalOptions = LayoutOptions.FillAndExpand;
		emptyState.Children.Add(emptyStateImage);

		var emptyStateTitle = new Label();
		emptyStateTitle.SetBinding(Label.TextProperty, Translate("ClosureCancelReservation_EmptyState_Title"));
		emptyStateTitle.Style = (Style)FindResource("BigLabelStyle");
		emptyStateTitle.HorizontalOptions = LayoutOptions.Center;
		emptyStateTitle.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
		emptyState.Children.Add(emptyStateTitle);

		var emptyStateDescription = new Label();
		emptyStateDescription.SetBinding(Label.TextProperty, Translate("ClosureCancelReservation_EmptyState_Description"));
		emptyStateDescription.HorizontalOptions = LayoutOptions.Center;
		emptyStateDescription.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
		emptyState.Children.Add(emptyStateDescription);

		actionsContent.Children.Add(emptyState);

		var actionsGrid = new Grid();
		actionsGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppointmentLists", converter: new CollectionToBoolConverter()));
		actionsGrid.SetValue(RadioButtonGroup.GroupNameProperty, "Actions");
		actionsGrid.SetBinding(RadioButtonGroup.SelectedValueProperty, new Binding("Action"));
		actionsGrid.RowDefinitions = new RowDefinitionCollection(
			new RowDefinition(GridLength.Auto),
			new RowDefinition(GridLength.Auto),
			new RowDefinition(GridLength.Auto),
			new RowDefinition(GridLength.Auto));
		actionsGrid.RowSpacing = 10;

		var descriptionLabel = new Label();
		descriptionLabel.SetValue(Grid.RowProperty, 0);
		descriptionLabel.SetBinding(Label.TextProperty, Translate("ClosureCancelReservation_Description"));
		descriptionLabel.Style = (Style)FindResource("TitleDescriptionLabelStyle");
		actionsGrid.Children.Add(descriptionLabel);

		actionsGrid.Children.Add(CreateActionRadio(1,
			new Binding("ReservationCount", converter: (IValueConverter)FindResource("ActionCancelReservationSingularPluralConverter")),
			"CancelAll"));
		actionsGrid.Children.Add(CreateActionRadio(2, Translate("ClosureCancelReservation_Actions_KeepReservations"), "KeepAll"));
		actionsGrid.Children.Add(CreateActionRadio(3, Translate("ClosureCancelReservation_Actions_LetMeChoose"), "LetMeChoose"));

		actionsContent.Children.Add(actionsGrid);

		var actionsCategory = new CategoryView();
		actionsCategory.InnerContent = actionsContent;
		root.Children.Add(actionsCategory);

		// Individual choice of appointments
		var selectionVisibility = new MultiBinding
		{
			Converter = (IMultiValueConverter)FindResource("AllTrueConverter")
		};
		selectionVisibility.Bindings.Add(new Binding("Action", converter: (IValueConverter)FindResource("EqualConverter"), converterParameter: "LetMeChoose"));
		selectionVisibility.Bindings.Add(new Binding("AppointmentLists", converter: (IValueConverter)FindResource("CollectionToBoolConverter")));

		var selectionCategory = new CategoryView();
		selectionCategory.SetBinding(VisualElement.IsVisibleProperty, selectionVisibility);

		var selectionContent = new StackLayout { Spacing = 10 };

		var selectionSummary = new Label
		{
			Style = (Style)FindResource("ItemBodySubLabelStyle"),
			HorizontalTextAlignment = Microsoft.Maui.TextAlignment.End
		};

		var subTextColor = (Color)FindResource("TextColorSub");
		var summaryText = new FormattedString();

		var appointmentCountSpan = new Span();
		appointmentCountSpan.SetBinding(Span.TextProperty, new Binding("SelectedAppointmentCount", converter: (IValueConverter)FindResource("SelectedAppointmentCountSingularPluralConverter")));
		appointmentCountSpan.TextColor = subTextColor;
		summaryText.Spans.Add(appointmentCountSpan);

		summaryText.Spans.Add(new Span { Text = " ", TextColor = subTextColor });
		summaryText.Spans.Add(new Span { Text = "\uF178", FontFamily = "FA-S", TextColor = subTextColor });
		summaryText.Spans.Add(new Span { Text = " ", TextColor = subTextColor });

		var reservationCountSpan = new Span();
		reservationCountSpan.SetBinding(Span.TextProperty, new Binding("SelectedReservationCount", converter: (IValueConverter)FindResource("SelectedReservationCountSingularPluralConverter")));
		reservationCountSpan.TextColor = subTextColor;
		summaryText.Spans.Add(reservationCountSpan);

		selectionSummary.FormattedText = summaryText;
		selectionContent.Children.Add(selectionSummary);

		var appointmentLists = new StackLayout();
		appointmentLists.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("AppointmentLists"));
		appointmentLists.Spacing = 20;
		BindableLayout.SetItemTemplate(appointmentLists, new DataTemplate(LoadAppointmentListTemplate));
		selectionContent.Children.Add(appointmentLists);

		selectionCategory.InnerContent = selectionContent;
		root.Children.Add(selectionCategory);

		Content = root;
	}

	private static IntToStringFormatSingularPluralConverter CreateSingularPluralConverter(string singularKey, string pluralKey)
	{
		var converter = new IntToStringFormatSingularPluralConverter();
		converter.SetBinding(IntToStringFormatSingularPluralConverter.SingularProperty, Translate(singularKey));
		converter.SetBinding(IntToStringFormatSingularPluralConverter.PluralProperty, Translate(pluralKey));
		return converter;
	}

	private static LabeledRadio CreateActionRadio(int row, BindingBase textBinding, string value)
	{
		var radio = new LabeledRadio();
		radio.SetValue(Grid.RowProperty, row);
		radio.SetBinding(LabeledRadio.TextProperty, textBinding);
		radio.SetValue(LabeledRadio.IsRadioLeftProperty, true);
		radio.SetValue(LabeledRadio.GroupNameProperty, "Actions");
		radio.SetValue(LabeledRadio.ValueProperty, value);
		return radio;
	}

	private static BindingBase Translate(string key)
	{
		return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
	}

	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		return Microsoft.Maui.Controls.Application.Current.Resources[key];
	}
}
