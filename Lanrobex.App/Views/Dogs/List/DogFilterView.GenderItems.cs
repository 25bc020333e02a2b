/*
 * Builds one row of the gender filter list in code: an icon, a name and a check box bound to the
 * item's Value and IsChecked, with a thin separator below. Sizes, colors and converters come from
 * GetResource, which checks the view's own resources before the application's.
 */
using Lanrobex.App.ViewModels;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.Views.Dogs.List;

public partial class DogFilterView : ContentView, IFilterView
{
    private Grid CreateGenderItem()
    {
        // The first row holds the content and the second holds the separator. The star middle
        // column gives the name whatever width the two auto columns leave.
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
                new RowDefinition(GridLength.Auto)
            }
        };

        var iconLabel = new Label
        {
            FontFamily = "FA-S",
            FontSize = (double)GetResource("MediumSize"),
            TextColor = (Color)GetResource("TextColorSub"),
            WidthRequest = 20.0,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        // These bindings name no source, so they read from the BindingContext the grid receives.
        iconLabel.SetBinding(Label.TextProperty, new Binding(nameof(GenderCheckedViewModel.Value), converter: (IValueConverter)GetResource("GenderEnumToFontIconConverter")));
        grid.Add(iconLabel, 0, 0);

        var nameLabel = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        nameLabel.SetBinding(Label.TextProperty, new Binding(nameof(GenderCheckedViewModel.Value), converter: (IValueConverter)GetResource("GenderEnumToLabelConverter")));
        grid.Add(nameLabel, 1, 0);

        var checkBox = new CheckBox
        {
            VerticalOptions = LayoutOptions.Center
        };
        checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(GenderCheckedViewModel.IsChecked)));
        grid.Add(checkBox, 2, 0);

        var separator = new BoxView
        {
            HeightRequest = 1.0,
            Color = (Color)GetResource("BorderColor")
        };
        grid.Add(separator, 0, 1);
        // A span of two covers the icon and name columns and leaves the check box column empty
        // under the line.
        Grid.SetColumnSpan(separator, 2);

        return grid;
    }

    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // If neither dictionary has the key, or there is no current application, value stays null
        // and null is returned.
        Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }
}
