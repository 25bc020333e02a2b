/*
 * Builds one offer-activity row in code for the offer page, in a grid with four rows. The first
 * row holds an icon, the activity name and a delete button. The second holds a unit-limit switch,
 * and the third holds a header label and a numeric unit-count entry. The fourth holds a separator
 * line. The bindings name properties but set no source, so the grid takes its values from the
 * BindingContext it inherits, expected to be an OfferActivityViewModel. Styles and colors come
 * from FindResource, while images and localized texts come from markup extensions resolved
 * directly in code.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.Offer;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.Views.Settings.Offer
{
    public partial class OfferPage : IAwaitablePage<ContentActionExEnum>
    {
        private View CreateOfferActivityView()
        {
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto)
                }
            };
            // The whole row disappears once IsDeleted becomes true, because IsVisible is bound to
            // it through the inverting converter. If that resource key is not found, the cast
            // passes a null converter and IsVisible follows IsDeleted unchanged.
            grid.SetBinding(VisualElement.IsVisibleProperty,
                new Binding(nameof(OfferActivityViewModel.IsDeleted), converter: (IValueConverter)FindResource("InverseBoolConverter")));

            var activityImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 10, 0),
                Source = LoadImage("activity_offer.png"),
                WidthRequest = 50,
                HeightRequest = 50
            };
            Grid.SetRow(activityImage, 0);
            Grid.SetColumn(activityImage, 0);
            grid.Children.Add(activityImage);

            var nameLabel = new Label
            {
                Style = (Style)FindResource("LargeLabelStyle"),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(nameLabel, 0);
            Grid.SetColumn(nameLabel, 1);
            nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(OfferActivityViewModel.ActivityName)));
            grid.Children.Add(nameLabel);

            // The delete button is wrapped in its own StackLayout so it can be centered vertically
            // in the Auto-width third column, next to the name.
            var deleteLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(deleteLayout, 0);
            Grid.SetColumn(deleteLayout, 2);

            var deleteButton = new _FloatingActionButton
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("FABMiniStyle"),
                ImageSource = LoadImage("delete_grey.png"),
                HeightRequest = 48,
                WidthRequest = 48
            };
            // Tapping the button runs the view model's DeleteCommand. Deletion is expected to set
            // IsDeleted, which then hides the row.
            deleteButton.SetBinding(_FloatingActionButton.ClickedCommandProperty,
                new Binding(nameof(OfferActivityViewModel.DeleteCommand), BindingMode.OneWay));
            deleteLayout.Children.Add(deleteButton);
            grid.Children.Add(deleteLayout);

            var unitLimitSwitch = new LabeledSwitch
            {
                Margin = new Thickness(0, 10, 0, 0)
            };
            Grid.SetRow(unitLimitSwitch, 1);
            Grid.SetColumn(unitLimitSwitch, 0);
            Grid.SetColumnSpan(unitLimitSwitch, 3);
            unitLimitSwitch.SetValue(LabeledSwitch.ShowClickAnimationProperty, false);
            // HasLimitedUnits drives three things: the switch state, the header text and the
            // entry's visibility. Toggling the switch swaps the header between the unit-count and
            // unlimited-access texts and shows or hides the entry.
            unitLimitSwitch.SetBinding(LabeledSwitch.IsCheckedProperty, new Binding(nameof(OfferActivityViewModel.HasLimitedUnits)));
            unitLimitSwitch.SetBinding(LabeledSwitch.TextProperty, Translate("Offer_UnitLimit_Text"));
            grid.Children.Add(unitLimitSwitch);

            var unitCountLayout = new StackLayout();
            Grid.SetRow(unitCountLayout, 2);
            Grid.SetColumn(unitCountLayout, 0);
            Grid.SetColumnSpan(unitCountLayout, 3);

            // The converter's true and false texts are themselves localized bindings. The
            // converter is then turned into an IValueConverter through its markup-extension
            // ProvideValue, called with no service provider.
            var unitCountConverter = new BoolToStringConverter();
            unitCountConverter.SetBinding(BoolToStringConverter.TrueTextProperty, Translate("Offer_ActivityUnitCount"));
            unitCountConverter.SetBinding(BoolToStringConverter.FalseTextProperty, Translate("Offer_ActivityUnlimitedAccess"));

            var unitCountLabel = new CustomLabel
            {
                Style = (Style)FindResource("FieldHeaderLabelStyle"),
                DisabledStyle = (Style)FindResource("FieldHeaderDisabledLabelStyle")
            };
            unitCountLabel.SetBinding(Label.TextProperty,
                new Binding(nameof(OfferActivityViewModel.HasLimitedUnits),
                    converter: ((IMarkupExtension<IValueConverter>)unitCountConverter).ProvideValue(null)));
            unitCountLayout.Children.Add(unitCountLabel);

            var unitCountEntry = new BorderedEntry();
            // The typed count is bound as text through ValidatableText. Any parsing or validation
            // of the number is left to the view model.
            unitCountEntry.SetBinding(BorderedEntry.ValidatableTextProperty, new Binding(nameof(OfferActivityViewModel.UnitCount)));
            unitCountEntry.SetBinding(BorderedEntry.PlaceholderProperty, Translate("Offer_ActivityUnitCount_Placeholder"));
            unitCountEntry.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(OfferActivityViewModel.HasLimitedUnits)));
            unitCountEntry.SetValue(BorderedEntry.KeyboardProperty, Keyboard.Numeric);
            unitCountLayout.Children.Add(unitCountEntry);
            grid.Children.Add(unitCountLayout);

            var separator = new BoxView
            {
                HeightRequest = 1,
                Color = (Color)FindResource("BorderColor")
            };
            Grid.SetRow(separator, 3);
            // No column is set, so the separator starts at column 0 and spans all three columns.
            Grid.SetColumnSpan(separator, 3);
            grid.Children.Add(separator);

            return grid;
        }

        /// <summary>
        /// Keys are looked up in the page's own Resources first, then in the current application's
        /// resources. The method returns null when the key is in neither, or when there is no
        /// current application. A null result cast to Style gives no style, while a value of
        /// another type makes the caller's cast throw.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            object appValue = null;
            Microsoft.Maui.Controls.Application.Current?.Resources?.TryGetValue(key, out appValue);
            return appValue;
        }

        private static ImageSource LoadImage(string source)
        {
            // Resolves an image name through ImageResourceExtension without a service provider, so
            // this works outside XAML parsing.
            return ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = source }).ProvideValue(null);
        }

        private static BindingBase Translate(string key)
        {
            // Returns the binding that TranslateExtension produces for a resource key. Callers
            // apply it with SetBinding, so text properties take their values from the localization
            // resources.
            return ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
