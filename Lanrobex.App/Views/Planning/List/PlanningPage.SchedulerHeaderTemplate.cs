/*
 * Builds the scheduler header view in code and returns it as a Grid. It holds a month button and a
 * today button. Bindings given no source resolve against the header's binding context, which is
 * expected to expose StartDate and EndDate. Commands are taken from the page and from planningVm.
 * Colours and styles are looked up through FindPageResource.
 */
using Lanrobex.App.ViewModels.Planning.List;
using Lanrobex.Domain;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Scheduler;
using Syncfusion.XlsIO;

namespace Lanrobex.App.Views.Planning.List;

public partial class PlanningPage : ContentPage, Shared.IInvalidatablePage
{
    private object LoadSchedulerHeaderTemplate()
    {
        // The gradient runs diagonally from the default start point (0,0) to (1,1).
        var headerGrid = new Grid
        {
            Background = new LinearGradientBrush
            {
                EndPoint = new Microsoft.Maui.Graphics.Point(1d, 1d),
                GradientStops =
                {
                    new GradientStop((Microsoft.Maui.Graphics.Color)FindPageResource("BackgroundColor"), 0.1f),
                    new GradientStop((Microsoft.Maui.Graphics.Color)FindPageResource("BackgroundColorDark"), 1f)
                }
            }
        };

        var monthButton = new Button
        {
            Margin = new Thickness(10d, 0d, 0d, 0d),
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)FindPageResource("ButtonRoundOutlineDiscreteStyle")
        };
        // Both buttons sit in the grid's only cell; the today button keeps the default row and
        // column, and the two are kept apart by Start and End alignment.
        Grid.SetRow(monthButton, 0);
        Grid.SetColumn(monthButton, 0);
        monthButton.SetBinding(Button.TextProperty, new Binding(nameof(SchedulerHeaderDetails.StartDate), stringFormat: "{0:MMM yyyy}"));
        // The command is resolved on the page itself, and the header's StartDate is passed as its
        // parameter.
        monthButton.SetBinding(Button.CommandProperty, new Binding("HeaderTappedCommand", source: this));
        monthButton.SetBinding(Button.CommandParameterProperty, new Binding(nameof(SchedulerHeaderDetails.StartDate)));
        headerGrid.Children.Add(monthButton);

        var todayButton = new SfButton
        {
            Margin = new Thickness(0d, 0d, 10d, 0d),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            Background = (Color)FindPageResource("AccentColor"),
            HeightRequest = 30d
        };
        todayButton.SetBinding(SfButton.CommandProperty, new Binding("NavigateTodayCommand", source: planningVm));
        // The converter sets the opacity from the header's visible StartDate and EndDate.
        todayButton.SetBinding(VisualElement.OpacityProperty, new MultiBinding
        {
            Converter = (IMultiValueConverter)FindPageResource("DatesOverlapWithTodayToOpacityConverter"),
            Bindings =
            {
                new Binding("StartDate"),
                new Binding("EndDate")
            }
        });
        todayButton.SetValue(SfButton.ContentProperty, new DataTemplate(LoadTodayButtonContent));
        headerGrid.Children.Add(todayButton);

        return headerGrid;
    }

    private object FindPageResource(string key)
    {
        // Keys missing from the page's own resources fall back to the application's dictionary,
        // and the result is null when there is no current application.
        if (Resources.TryGetValue(key, out var value))
            return value;

        return Microsoft.Maui.Controls.Application.Current?.Resources[key];
    }
}
