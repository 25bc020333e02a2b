/*
 * Builds the top-reservation dashboard card in code: local converters and resources, a period
 * header, a ranking list with a view-more button, and a no-data placeholder, switched by HasData
 * inside a ChartFrameView.
 */
using CommunityToolkit.Maui.Markup;
using LocalizationResourceManager.Maui;
using Microsoft.Extensions.DependencyInjection;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.DataSource.Extensions;
using Lanrobex.App.Converters;
using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.ViewModels.Dashboard.TopReservationChart;
using static CommunityToolkit.Maui.Markup.GridRowsColumns;
using static Microsoft.Maui.Controls.Grid;

namespace Lanrobex.App.Views.Dashboard.TopReservationChart;

public partial class TopReservationChartView : ContentView
{
    /// <summary>
    /// Resources is assigned and the chart dictionary merged first so later GetResource calls can
    /// find those styles and colors.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ResourceDictionary();
        Resources = resources;
        resources.MergedDictionaries.Add(new ResourceDictionaryForCharts());
        resources.Add("TrophySize", 36d);
        resources.Add("MedalToSvgImageSourceConverter", new MedalToSvgImageSourceConverter());

        var reservationCountConverter = new IntToStringFormatSingularPluralConverter();
        reservationCountConverter.SetBinding(IntToStringFormatSingularPluralConverter.SingularProperty, Translate("Dashboard_TopReservation_CountFormat_Singular"));
        reservationCountConverter.SetBinding(IntToStringFormatSingularPluralConverter.PluralProperty, Translate("Dashboard_TopReservation_CountFormat_Plural"));
        resources.Add("ReservationCountStringConverter", reservationCountConverter);

        var collectionConverter = new CollectionToStringAndOtherConverter();
        collectionConverter.SetValue(CollectionToStringAndOtherConverter.MaxDisplayCountProperty, 4);
        resources.Add("CollectionToStringAndOtherConverter", collectionConverter);

        var frameColorConverter = new BoolToColorConverter
        {
            TrueColor = GetResource<Color>("Color_TopReservation_Chart"),
            FalseColor = GetResource<Color>("Color_NoData_Chart")
        };
        resources.Add("FrameColorConverter", frameColorConverter);

        var periodLabel = new Label
        {
            Style = GetResource<Style>("LegendLabelWithBorderStyle"),
            HorizontalTextAlignment = TextAlignment.Start,
            HorizontalOptions = LayoutOptions.Start
        }.Bind(Label.TextProperty, "PeriodItem.Label");

        var periodEffects = new SfEffectsView
        {
            HorizontalOptions = LayoutOptions.Center,
            Content = periodLabel
        }.Bind(SfEffectsView.TouchUpCommandProperty, nameof(TopReservationChartViewModel.EditPeriodCommand));

        var periodBorder = new Border
        {
            Style = GetResource<Style>("LegendBorderStyle"),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Content = periodEffects
        };

        var periodDetailLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Center,
            Style = GetResource<Style>("LegendLabelDetailStyle")
        }.Bind(Label.TextProperty, nameof(TopReservationChartViewModel.PeriodLabel));

        var header = new HorizontalStackLayout
        {
            Spacing = 5,
            Children = { periodBorder, periodDetailLabel }
        };

        var rankingLayout = new VerticalStackLayout
        {
            Margin = new Thickness(0, 20, 0, 0),
            Spacing = 5
        }.Bind(BindableLayout.ItemsSourceProperty, nameof(TopReservationChartViewModel.Ranking));
        var rankingTemplate = new RankingItemTemplate { root = this };
        BindableLayout.SetItemTemplate(rankingLayout, new DataTemplate(rankingTemplate.LoadDataTemplate));

        var viewMoreButton = new Button
        {
            Style = GetResource<Style>("ButtonOutline")
        }
        .Bind(VisualElement.IsVisibleProperty, nameof(TopReservationChartViewModel.ShowViewMore))
        .Bind(Button.CommandProperty, nameof(TopReservationChartViewModel.ViewMoreCommand));
        viewMoreButton.SetBinding(Button.TextProperty, Translate("Generic_ViewMore"));

        var dataLayout = new VerticalStackLayout
        {
            Spacing = 20,
            Children = { rankingLayout, viewMoreButton }
        }.Bind(VisualElement.IsVisibleProperty, nameof(TopReservationChartViewModel.HasData));

        var noDataLabel = new Label
        {
            Style = GetResource<Style>("NoDataLabelStyle")
        };
        noDataLabel.SetBinding(Label.TextProperty, Translate("Generic_NoData"));

        var noDataBorder = new Border
        {
            Style = GetResource<Style>("NoDataBorderStyle"),
            Content = noDataLabel
        }.Bind(VisualElement.IsVisibleProperty, nameof(TopReservationChartViewModel.HasData), converter: GetResource<IValueConverter>("InverseBoolConverter"));

        var contentGrid = new Grid
        {
            Children = { dataLayout, noDataBorder }
        };

        var body = new VerticalStackLayout
        {
            Spacing = 5,
            Children = { header, contentGrid }
        };

        var chartFrame = new ChartFrameView
        {
            InnerContent = body
        }.Bind(ChartFrameView.FrameBackgroundColorProperty, nameof(TopReservationChartViewModel.HasData), converter: frameColorConverter);
        chartFrame.SetBinding(ChartFrameView.TitleProperty, Translate("Dashboard_TopReservation_Title"));
        chartFrame.SetBinding(ChartFrameView.DescriptionProperty, Translate("Dashboard_TopReservation_Description"));

        Content = chartFrame;
    }

    /// <summary>
    /// Texts are bound to the returned binding via SetBinding rather than set as fixed strings.
    /// </summary>
    private static BindingBase Translate(string key) =>
        new TranslateExtension { Text = key }.ProvideValue(null!);

    private T GetResource<T>(string key)
    {
        // The view's own resources are searched before the application's, and a missing
        // Application counts as not found.
        if (Resources.TryGetValue(key, out var value)
            || (Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            // The cast throws if the stored value is not a T.
            return (T)value;
        }

        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
