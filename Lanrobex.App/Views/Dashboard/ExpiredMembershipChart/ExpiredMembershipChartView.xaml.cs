/*
 * Builds the expired-membership dashboard card in code: a chart frame whose color and visible
 * content follow the bound HasData, holding a tappable start date, a legend, a templated details
 * list, a view-more button and a no-data message.
 */
using Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Dashboard.ExpiredMembershipChart;

public partial class ExpiredMembershipChartView : Microsoft.Maui.Controls.ContentView
{
    public ExpiredMembershipChartView()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.Resources = new Microsoft.Maui.Controls.ResourceDictionary();
        this.Resources.MergedDictionaries.Add(new ResourceDictionaryForCharts());
        this.Resources.Add("DateToEndedSinceXDayStringConverter", new Lanrobex.App.Converters.DateToEndedSinceXDayStringConverter());

        this.Resources.Add("FrameColorConverter", new Lanrobex.App.Converters.BoolToColorConverter()
        {
            TrueColor = FindResource<Microsoft.Maui.Graphics.Color>("Color_ExpiredMembership_Chart"), FalseColor = FindResource<Microsoft.Maui.Graphics.Color>("Color_NoData_Chart")
        } );

        var chartFrameView = new ChartFrameView();

        chartFrameView.SetBinding(
            ChartFrameView.FrameBackgroundColorProperty,
            new Binding("HasData", converter: (IValueConverter)Resources["FrameColorConverter"]));

        chartFrameView.SetBinding(
            ChartFrameView.TitleProperty,
            Translate("Dashboard_ExpiredMembership_Title"));

        chartFrameView.SetBinding(
            ChartFrameView.DescriptionProperty,
            Translate("Dashboard_ExpiredMembership_Description"));

        var bodyLayout = new Microsoft.Maui.Controls.VerticalStackLayout();
        var startDateLayout = new Microsoft.Maui.Controls.HorizontalStackLayout();
        bodyLayout.SetValue(Microsoft.Maui.Controls.StackBase.SpacingProperty, 10.0);
        startDateLayout.SetValue(Microsoft.Maui.Controls.StackBase.SpacingProperty, 5.0);

        var legendBorder = new Microsoft.Maui.Controls.Border();
        legendBorder.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("LegendBorderStyle"));
        legendBorder.SetValue(
            Microsoft.Maui.Controls.View.HorizontalOptionsProperty,
            Microsoft.Maui.Controls.LayoutOptions.Start);

        var sfEffectsView = new Syncfusion.Maui.Core.SfEffectsView();
        sfEffectsView.SetBinding(
            Syncfusion.Maui.Core.SfEffectsView.TouchUpCommandProperty,
            new Binding("EditStartDateCommand"));
        sfEffectsView.SetValue(
            Microsoft.Maui.Controls.View.HorizontalOptionsProperty,
            Microsoft.Maui.Controls.LayoutOptions.Center);

        var startDateLabel = new Microsoft.Maui.Controls.Label();
        startDateLabel.SetBinding(
            Microsoft.Maui.Controls.Label.TextProperty,
            new Binding("StartDateItem.Label"));

        startDateLabel.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("LegendLabelWithBorderStyle"));
        startDateLabel.SetValue(
            Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty,
            Microsoft.Maui.TextAlignment.Start);
        startDateLabel.SetValue(
            Microsoft.Maui.Controls.View.HorizontalOptionsProperty,
            Microsoft.Maui.Controls.LayoutOptions.Start);
        sfEffectsView.SetValue(
            Syncfusion.Maui.Core.SfContentView.ContentProperty,
            startDateLabel);


        legendBorder.SetValue(
            Microsoft.Maui.Controls.Border.ContentProperty,
            sfEffectsView);


        startDateLayout.Children.Add(legendBorder);

        var startDateRangeLabel = new Microsoft.Maui.Controls.Label();
        startDateRangeLabel.SetBinding(
            Microsoft.Maui.Controls.Label.TextProperty,
            new Binding("StartDateLabel"));

        startDateRangeLabel.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("LegendLabelDetailStyle"));
        startDateRangeLabel.SetValue(
            Microsoft.Maui.Controls.View.HorizontalOptionsProperty,
            Microsoft.Maui.Controls.LayoutOptions.Start);


        startDateLayout.Children.Add(startDateRangeLabel);


        bodyLayout.Children.Add(startDateLayout);

        var vsData = new Microsoft.Maui.Controls.VerticalStackLayout();
        vsData.SetValue(Microsoft.Maui.Controls.StackBase.SpacingProperty, 5.0);
        vsData.SetBinding(
            Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
            new Binding("HasData"));

        var legendGrid = new Microsoft.Maui.Controls.Grid();
        legendGrid.SetValue(
            Microsoft.Maui.Controls.Grid.RowDefinitionsProperty,
            new Microsoft.Maui.Controls.RowDefinitionCollection() {
                new Microsoft.Maui.Controls.RowDefinition()
                {
                    Height = Microsoft.Maui.GridLength.Auto } });
        legendGrid.SetValue(
            Microsoft.Maui.Controls.View.MarginProperty,
            new Microsoft.Maui.Thickness(left: 0.0, top: 20.0, right: 0.0, bottom: 0.0));
        legendGrid.SetValue(
            Microsoft.Maui.Controls.Grid.ColumnDefinitionsProperty,
            new Microsoft.Maui.Controls.ColumnDefinitionCollection() {
                new Microsoft.Maui.Controls.ColumnDefinition()
                {
                    Width = new Microsoft.Maui.GridLength(16.0)},
                new Microsoft.Maui.Controls.ColumnDefinition()
                {
                    Width = Microsoft.Maui.GridLength.Auto },
                new Microsoft.Maui.Controls.ColumnDefinition()
                {
                    Width = new Microsoft.Maui.GridLength(16.0)},
                new Microsoft.Maui.Controls.ColumnDefinition()
                {
                    Width = Microsoft.Maui.GridLength.Auto }});

        var colorEllipseNumberOfDaysLeft = new Microsoft.Maui.Controls.Shapes.Ellipse();
        colorEllipseNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.Grid.RowProperty,
            0);
        colorEllipseNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.Grid.ColumnProperty,
            0);

        colorEllipseNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("EllipseDayStyle"));

        legendGrid.Children.Add(colorEllipseNumberOfDaysLeft);

        var labelNumberOfDaysLeft = new Microsoft.Maui.Controls.Label();
        labelNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.Grid.RowProperty,
            0);
        labelNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.Grid.ColumnProperty,
            1);

        labelNumberOfDaysLeft.SetBinding(
            Microsoft.Maui.Controls.Label.TextProperty,
            Translate("Dashboard_ExpiredMembership_SerieLabelNoDayLeft"));

        labelNumberOfDaysLeft.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("LegendLabelStyle"));
        legendGrid.Children.Add(labelNumberOfDaysLeft);

        var colorEllipseNumberOfUnitLeft = new Microsoft.Maui.Controls.Shapes.Ellipse();
        colorEllipseNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.Grid.RowProperty,
            0);
        colorEllipseNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.Grid.ColumnProperty,
            2);
        colorEllipseNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("EllipseUnitStyle"));

        legendGrid.Children.Add(colorEllipseNumberOfUnitLeft);

        var labelNumberOfUnitLeft = new Microsoft.Maui.Controls.Label();
        labelNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.Grid.RowProperty,
            0);
        labelNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.Grid.ColumnProperty,
            3);

        labelNumberOfUnitLeft.SetBinding(
            Microsoft.Maui.Controls.Label.TextProperty,
            Translate("Dashboard_ExpiredMembership_SerieLabelNoUnitLeft"));

        labelNumberOfUnitLeft.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("LegendLabelStyle"));
        legendGrid.Children.Add(labelNumberOfUnitLeft);


        vsData.Children.Add(legendGrid);

        var detailsLayout = new Microsoft.Maui.Controls.VerticalStackLayout();
        detailsLayout.SetBinding(
            Microsoft.Maui.Controls.BindableLayout.ItemsSourceProperty,
            new Binding("Details"));
        detailsLayout.SetValue(
            Microsoft.Maui.Controls.View.MarginProperty,
            new Microsoft.Maui.Thickness(left: 0.0, top: 20.0, right: 0.0, bottom: 0.0));
        detailsLayout.SetValue(
            Microsoft.Maui.Controls.StackBase.SpacingProperty,
            5.0);

        var dataTemplate = new Microsoft.Maui.Controls.DataTemplate();
        dataTemplate.LoadTemplate = LoadDataTemplate;

        detailsLayout.SetValue(
            Microsoft.Maui.Controls.BindableLayout.ItemTemplateProperty,
            dataTemplate);

        vsData.Children.Add(detailsLayout);

        var btnViewMore = new Microsoft.Maui.Controls.Button();
        btnViewMore.SetBinding(
            Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
            new Binding("ShowViewMore"));
        btnViewMore.SetBinding(
            Microsoft.Maui.Controls.Button.TextProperty,
            Translate("Generic_ViewMore"));
        btnViewMore.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("ButtonOutline"));
        btnViewMore.SetBinding(
            Microsoft.Maui.Controls.Button.CommandProperty,
            new Binding("ViewMoreCommand"));
        vsData.Children.Add(btnViewMore);

        var gridContent = new Microsoft.Maui.Controls.Grid();
        gridContent.Children.Add(vsData);

        var noDataBorder = new Microsoft.Maui.Controls.Border();
        noDataBorder.SetBinding(
            Microsoft.Maui.Controls.VisualElement.IsVisibleProperty,
            new Binding("HasData", converter: FindResource<IValueConverter>("InverseBoolConverter")));

        noDataBorder.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("NoDataBorderStyle"));

        var lblNoData = new Microsoft.Maui.Controls.Label();
        lblNoData.SetBinding(
            Microsoft.Maui.Controls.Label.TextProperty,
            Translate("Generic_NoData"));

        lblNoData.SetValue(
            Microsoft.Maui.Controls.VisualElement.StyleProperty,
            FindResource<Microsoft.Maui.Controls.Style>("NoDataLabelStyle"));
        noDataBorder.SetValue(
            Microsoft.Maui.Controls.Border.ContentProperty,
            lblNoData);
        gridContent.Children.Add(noDataBorder);

        bodyLayout.Children.Add(gridContent);

        chartFrameView.InnerContent = bodyLayout;

        this.SetValue(
            Microsoft.Maui.Controls.ContentView.ContentProperty,
            chartFrameView);
    }

    private T FindResource<T>(string key)
    {
        // Resources on this view take precedence; otherwise the application-wide dictionary is
        // used.
        if (this.Resources.TryGetValue(key, out var value))
            return (T)value;

        return (T)Microsoft.Maui.Controls.Application.Current!.Resources[key];
    }

    private static Microsoft.Maui.Controls.BindingBase Translate(string key)
    {
        var extension = new LocalizationResourceManager.Maui.TranslateExtension { Text = key };
        return ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<Microsoft.Maui.Controls.BindingBase>)extension).ProvideValue(null!);
    }
}
