/*
 * Builds the dog filter view's visual tree in code: a scroll view around a stack of localized
 * headings, bound gender and level item lists, a birth-date range of two date pickers, and
 * enabled/disabled checkbox rows. All binding paths name DogFilterViewModel properties, so that
 * view model must be the binding context.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.Views.Shared;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;
namespace Lanrobex.App.Views.Dogs.List;

public partial class DogFilterView : ContentView, IFilterView
{
    private void InitializeComponent()
    {
        Resources.Add("StringBase64ToImageSourceConverter", new StringBase64ToImageSourceConverter());
        Resources.Add("GenderEnumToFontIconConverter", new GenderEnumToFontIconConverter());
        Resources.Add("GenderEnumToLabelConverter", new GenderEnumToLabelConverter());

        var scrollView = new ScrollView();
        var content = new StackLayout();

        content.Children.Add(CreateCategoryLabel("Filter_Dog_GenderTitle", new Thickness(0, 0, 0, 20)));

        var genderItems = new StackLayout { Margin = new Thickness(0, 0, 0, 20) };
        genderItems.SetBinding(BindableLayout.ItemsSourceProperty, nameof(DogFilterViewModel.GenderItems));
        var genderTemplate = new DataTemplate();
        var genderTemplateLoader = new GenderItemTemplate { root = this };
        genderTemplateLoader.parentValues = new object[] { genderTemplate, genderItems, content, scrollView, this };
        genderTemplate.LoadTemplate = genderTemplateLoader.LoadDataTemplate;
        BindableLayout.SetItemTemplate(genderItems, genderTemplate);
        content.Children.Add(genderItems);

        content.Children.Add(CreateCategoryLabel("Filter_Dog_LevelTitle", new Thickness(0, 0, 0, 20)));

        var levelItems = new StackLayout { Margin = new Thickness(0, 0, 0, 20) };
        levelItems.SetBinding(BindableLayout.ItemsSourceProperty, nameof(DogFilterViewModel.LevelItems));
        var levelTemplate = new DataTemplate();
        var levelTemplateLoader = new LevelItemTemplate { root = this };
        levelTemplateLoader.parentValues = new object[] { levelTemplate, levelItems, content, scrollView, this };
        levelTemplate.LoadTemplate = levelTemplateLoader.LoadDataTemplate;
        BindableLayout.SetItemTemplate(levelItems, levelTemplate);
        content.Children.Add(levelItems);

        content.Children.Add(CreateCategoryLabel("Filter_Dog_BirthDateTitle", new Thickness(0, 0, 0, 20)));

        var birthDateFromLabel = new Label();
        birthDateFromLabel.SetBinding(Label.TextProperty, Translate("Filter_Dog_BirthDateFrom"));
        content.Children.Add(birthDateFromLabel);

        var birthDateMinPicker = new BorderedDatePicker();
        birthDateMinPicker.SetBinding(BorderedDatePicker.PlaceholderProperty, Translate("Filter_Dog_BirthDatePlaceholder"));
        birthDateMinPicker.SetBinding(BorderedDatePicker.ValidatableNullableDateProperty, nameof(DogFilterViewModel.BirthDateMinValue));
        birthDateMinPicker.HorizontalOptions = LayoutOptions.Start;
        content.Children.Add(birthDateMinPicker);

        var birthDateToLabel = new Label();
        birthDateToLabel.SetBinding(Label.TextProperty, Translate("Filter_Dog_BirthDateTo"));
        content.Children.Add(birthDateToLabel);

        var birthDateMaxPicker = new BorderedDatePicker();
        birthDateMaxPicker.SetBinding(BorderedDatePicker.PlaceholderProperty, Translate("Filter_Dog_BirthDatePlaceholder"));
        birthDateMaxPicker.SetBinding(BorderedDatePicker.ValidatableNullableDateProperty, nameof(DogFilterViewModel.BirthDateMaxValue));
        birthDateMaxPicker.HorizontalOptions = LayoutOptions.Start;
        content.Children.Add(birthDateMaxPicker);

        content.Children.Add(CreateCategoryLabel("Filter_EnabledTitle", new Thickness(0, 20, 0, 20)));

        var grid = new Grid
        {
            RowSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            RowDefinitions =
            {
                new RowDefinition(new GridLength(48)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(48)),
                new RowDefinition(GridLength.Auto)
            }
        };

        AddStateRow(grid, 0, "event_available_black_24dp.png", "Filter_Enabled", nameof(DogFilterViewModel.IncludeEnabled));
        AddStateRow(grid, 2, "access_time_black_24dp.png", "Filter_Disabled", nameof(DogFilterViewModel.IncludeDisabled));

        content.Children.Add(grid);
        scrollView.Content = content;
        Content = scrollView;
    }

    /// <summary>
    /// Each call fills two rows. Row 0 puts the icon, label and checkbox in the 48-high row 0 and
    /// the separator in row 1. Row 2 uses rows 2 and 3.
    /// </summary>
    private void AddStateRow(Grid grid, int row, string iconSource, string textKey, string isCheckedPath)
    {
        var icon = new CustomImage
        {
            Source = ImageResource(iconSource),
            VerticalOptions = LayoutOptions.Center,
            HeightRequest = 24,
            WidthRequest = 24
        };
        icon.TintColor = (Color)FindResource("DarkGrayColor");
        Grid.SetRow(icon, row);
        Grid.SetColumn(icon, 0);
        grid.Children.Add(icon);

        var label = new Label { VerticalOptions = LayoutOptions.Center };
        label.SetBinding(Label.TextProperty, Translate(textKey));
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 1);
        grid.Children.Add(label);

        var checkBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
        checkBox.SetBinding(CheckBox.IsCheckedProperty, isCheckedPath);
        Grid.SetRow(checkBox, row);
        Grid.SetColumn(checkBox, 2);
        grid.Children.Add(checkBox);

        var separator = new BoxView { HeightRequest = 1 };
        separator.Color = (Color)FindResource("BorderColor");
        Grid.SetRow(separator, row + 1);
        // With no column set, the separator starts at column 0 and spans only the icon and label
        // columns.
        Grid.SetColumnSpan(separator, 2);
        grid.Children.Add(separator);
    }

    private Label CreateCategoryLabel(string textKey, Thickness margin)
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, Translate(textKey));
        label.Style = (Style)FindResource("FilterCategoryLabelStyle");
        label.Margin = margin;
        return label;
    }

    private object FindResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Microsoft.Maui.Controls.Application.Current.Resources[key];

    private static BindingBase Translate(string key) =>
        ((IMarkupExtension<BindingBase>)new TranslateExtension { Text = key }).ProvideValue(null);

    private static ImageSource ImageResource(string source) =>
        ((IMarkupExtension<ImageSource>)new ImageResourceExtension { Source = source }).ProvideValue(null);
}
