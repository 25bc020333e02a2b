/*
 * Builds in code the item template for reservation lists. Each item is a checkbox beside a framed
 * card, and the card's background, alert line and two note sections follow bindings on the item's
 * properties. The factory lambda runs for every item it creates, so each item gets its own
 * controls and its own StringFormatConverter. Converters, sizes and colors are read from
 * Application.Current resources at that moment, so those keys must already be registered, or the
 * indexer throws.
 */
using LocalizationResourceManager.Maui;

using Lanrobex.App.Converters;
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.App.ViewModels.Planning.Detail;
using Lanrobex.App.Views.Appointments.Detail;

using Microsoft.Maui.Controls.Xaml;

using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;


namespace Lanrobex.App.Views.Planning.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ReservationsGroupView : ContentView
{
	public _ReservationsGroupView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Static and independent of any view instance; callers assign the returned template wherever
	/// reservation items are listed.
	/// </summary>
	internal static DataTemplate CreateReservationItemTemplate()
	{
		return new DataTemplate(() =>
		{
			Grid grid = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(GridLength.Star)
				},
				ColumnSpacing = 10
			};

			SfCheckBox sfCheckBox = new SfCheckBox();
			sfCheckBox.SetBinding(SfCheckBox.IsCheckedProperty, new Binding("IsChecked"));
			grid.Children.Add(sfCheckBox);

			Grid.SetRow(sfCheckBox, 0);
			Grid.SetColumn(sfCheckBox, 0);

			CustomFrame border = new CustomFrame
			{
				Padding = new Thickness(10, 5)
			};
			// One multi-value converter combines IsCanceled and IsLocked, so a change to either
			// flag re-evaluates the card color.
			MultiBinding backgroundBinding = new MultiBinding
			{
				Converter = (IMultiValueConverter)Microsoft.Maui.Controls.Application.Current.Resources["CanceledLockedToBackgroundColorMultiConverter"],
				Bindings =
				{
					new Binding("IsCanceled"),
					new Binding("IsLocked")
				}
			};
			border.SetBinding(VisualElement.BackgroundColorProperty, backgroundBinding);
			grid.Children.Add(border);
			Grid.SetRow(border, 0);
			Grid.SetColumn(border, 1);

			StackLayout stackLayout2 = new StackLayout
			{
				Spacing = 10
			};
			SfEffectsView sfEffectsView = new SfEffectsView
			{
				Content = new _ScheduleReservationView()
			};
			sfEffectsView.SetBinding(SfEffectsView.TouchUpCommandProperty, new Binding("ClientClickedCommand"));
			// The "." path passes the whole item as the command parameter, so ClientClickedCommand
			// receives the reservation it was raised from.
			sfEffectsView.SetBinding(SfEffectsView.TouchUpCommandParameterProperty, new Binding("."));
			stackLayout2.Children.Add(sfEffectsView);

			StringFormatConverter stringFormatConverter = new StringFormatConverter();
			// The converter's format is bound to a translation entry instead of a fixed string, so
			// the alert prefix comes from the localized resources.
			stringFormatConverter.SetBinding(StringFormatConverter.StringFormatProperty, ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = "AlertMembership_MembershipPrefixFormat" }).ProvideValue(null));

			Label label = new Label
			{
				FontSize = (double)Microsoft.Maui.Controls.Application.Current.Resources["LittleSize"],
				TextColor = (Color)Microsoft.Maui.Controls.Application.Current.Resources["DangerColor"]
			};
			// Visibility and text both read AlertMessage; the text goes through the localized
			// prefix format built above.
			label.SetBinding(VisualElement.IsVisibleProperty, new Binding("AlertMessage", converter: (global::Microsoft.Maui.Controls.IValueConverter)Microsoft.Maui.Controls.Application.Current.Resources["StringNotNullOrEmptyBoolConverter"]));
			label.SetBinding(Label.TextProperty, new Binding("AlertMessage", converter: ((IMarkupExtension<global::Microsoft.Maui.Controls.IValueConverter>)stringFormatConverter).ProvideValue(null)));
			stackLayout2.Children.Add(label);

			_NotesRemindedView notesRemindedView = new _NotesRemindedView();
			// The notes view gets NotesReminded as its own BindingContext, so its inner bindings
			// resolve against that object, not the reservation.
			notesRemindedView.SetBinding(BindableObject.BindingContextProperty, new Binding("NotesReminded"));

			StackLayout stackLayout = new StackLayout
			{
				Children =
				{
					new BoxView
					{
						HeightRequest = 1,
						Color = (Color)Microsoft.Maui.Controls.Application.Current.Resources["BorderColor"],
						Margin = new Thickness(0, 5, 0, 0)
					},
					notesRemindedView
				}
			};
			// The separator and reminded notes appear together, with visibility driven by
			// NotesReminded.Notes through CollectionToBoolConverter.
			stackLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("NotesReminded.Notes", converter: (global::Microsoft.Maui.Controls.IValueConverter)Microsoft.Maui.Controls.Application.Current.Resources["CollectionToBoolConverter"]));
			stackLayout2.Children.Add(stackLayout);

			_NotesReservationView notesReservationView = new _NotesReservationView();
			notesReservationView.SetBinding(BindableObject.BindingContextProperty, new Binding("NotesReservation"));

			StackLayout stackLayout3 = new StackLayout
			{
				Children =
				{
					new BoxView
					{
						HeightRequest = 1,
						Color = (Color)Microsoft.Maui.Controls.Application.Current.Resources["BorderColor"],
						Margin = new Thickness(0, 5, 0, 0)
					},
					notesReservationView
				}
			};
			// Same pattern for reservation notes: separator and view share one visibility bound to
			// NotesReservation.Notes.
			stackLayout3.SetBinding(VisualElement.IsVisibleProperty, new Binding("NotesReservation.Notes", converter: (global::Microsoft.Maui.Controls.IValueConverter)Microsoft.Maui.Controls.Application.Current.Resources["CollectionToBoolConverter"]));
			stackLayout2.Children.Add(stackLayout3);

			// Only the grid is returned; the card holding this stack is already its second-column
			// child.
			border.Content = stackLayout2;
			return grid;
		});
	}
}
