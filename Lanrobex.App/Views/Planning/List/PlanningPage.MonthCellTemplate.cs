/*
 * Builds, in code, the visual tree for one month cell of the planning list: an image filling the
 * cell with a centered year and month title over it, all bound to the cell's item itself.
 * LoadDataTemplate creates the controls and bindings, and FindResource supplies converters and a
 * color by key.
 */
namespace Lanrobex.App.Views.Planning.List;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Image = Microsoft.Maui.Controls.Image;
using Label = Microsoft.Maui.Controls.Label;
using Color = Microsoft.Maui.Graphics.Color;

public partial class PlanningPage
{
    private sealed partial class MonthCellTemplate
    {
        /// <summary>
        /// Each call creates a new tree; the image and title grid share the single row and column,
        /// so the title is drawn over the image.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var monthGrid = new Grid
            {
                RowDefinitions = { new RowDefinition(GridLength.Star) },
                ColumnDefinitions = { new ColumnDefinition(GridLength.Star) }
            };

            var monthImage = new Image
            {
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Aspect = Aspect.AspectFill
            };
            Grid.SetRow(monthImage, 0);
            Grid.SetColumn(monthImage, 0);
            // Path "." binds the whole item, and the converter turns it into the image source; a
            // missing resource gives a null converter.
            monthImage.SetBinding(Image.SourceProperty,
                new Binding(".", converter: FindResource("DateMonthImageSourceConverter") as IValueConverter));
            monthGrid.Children.Add(monthImage);

            var titleGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
                ColumnDefinitions = { new ColumnDefinition(GridLength.Star) }
            };
            Grid.SetRow(titleGrid, 0);
            Grid.SetColumn(titleGrid, 0);

            var yearLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = FindResource("WhiteColor") as Color,
                FontSize = 24d,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(yearLabel, 0);
            Grid.SetColumn(yearLabel, 0);
            // Formats the bound date as a four-digit year, for example "2024".
            yearLabel.SetBinding(Label.TextProperty, new Binding(".", stringFormat: "{0:yyyy}"));
            titleGrid.Children.Add(yearLabel);

            var monthLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                TextTransform = TextTransform.Uppercase,
                FontSize = 30d,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetRow(monthLabel, 1);
            Grid.SetColumn(monthLabel, 0);
            monthLabel.SetBinding(Label.TextColorProperty,
                new Binding(".", converter: FindResource("DateMonthTextColorConverter") as IValueConverter));
            // Gives the full month name in the current culture, which TextTransform then
            // uppercases, for example "MARCH".
            monthLabel.SetBinding(Label.TextProperty, new Binding(".", stringFormat: "{0:MMMM}"));
            titleGrid.Children.Add(monthLabel);

            monthGrid.Children.Add(titleGrid);
            return monthGrid;
        }

        /// <summary>
        /// Checks each VisualElement in parentValues in order and takes the first match, then
        /// application resources, and returns null otherwise, so the callers' as casts yield null.
        /// </summary>
        private object FindResource(string key)
        {
            if (parentValues != null)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
            }

            if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            return null;
        }
    }
}
