/*
 * Supplies the item templates of DogFilterView. The gender template hands off to the view's
 * CreateGenderItem, while the level template builds its row in code. Both reach the owning view
 * through root, which must be set before LoadDataTemplate runs.
 */
using Lanrobex.App.ViewModels;

namespace Lanrobex.App.Views.Dogs.List;

/// <summary>
/// The item templates of the compiled DogFilterView: a gender (CreateGenderItem) and a level (image, name, checkbox).
/// </summary>
public partial class DogFilterView
{
    private sealed class GenderItemTemplate
    {
        internal object[] parentValues;
        internal DogFilterView root;

        internal object LoadDataTemplate() => root.CreateGenderItem();
    }

    private sealed class LevelItemTemplate
    {
        internal object[] parentValues;
        internal DogFilterView root;

        internal object LoadDataTemplate()
        {
            // Three columns (image, stretching label, checkbox) over two rows, with the item on
            // top and a 1-unit-high separator under it. Each call builds new controls for one
            // item.
            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) }
            };

            var image = new Image { WidthRequest = 48, HeightRequest = 48, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, new Binding(nameof(LevelCheckedItemViewModel.ImageSource)));
            grid.Add(image, 0, 0);

            var label = new Label { VerticalOptions = LayoutOptions.Center, VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, new Binding("Text"));
            grid.Add(label, 1, 0);

            var checkBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsChecked"));
            grid.Add(checkBox, 2, 0);

            // The separator color comes from the BorderColor resource, looked up through root and
            // cast to Color, so that resource must hold a Color.
            var separator = new BoxView { HeightRequest = 1.0, Color = (Color)root.GetResource("BorderColor") };
            grid.Add(separator, 0, 1);
            Grid.SetColumnSpan(separator, 2);

            return grid;
        }
    }
}
