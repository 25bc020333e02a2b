/*
 * Builds in code one row of the reservation ranking: a medal image, the client names and the
 * reservation count. Each control binds to a TopReservationData item through converters and styles
 * obtained by key from the root view with GetResource.
 */
using Lanrobex.App.Services.Dashboard.Datas;

namespace Lanrobex.App.Views.Dashboard.TopReservationChart;

/// <summary>
/// The ranking item template of the compiled TopReservationChartView: the medal, the clients and their reservation count.
/// </summary>
public partial class TopReservationChartView
{
    private sealed class RankingItemTemplate
    {
        /// <summary>
        /// Must be set before LoadDataTemplate runs, because every converter and style lookup goes
        /// through it.
        /// </summary>
        internal TopReservationChartView root;

        internal object LoadDataTemplate()
        {
            // The name column takes the remaining width between the auto-sized medal and count
            // columns.
            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) },
                ColumnSpacing = 10
            };

            // The fixed 24 by 24 size gives every medal the same width in the auto-sized first
            // column.
            var medalImage = new Image { WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Center };
            medalImage.SetBinding(Image.SourceProperty, new Binding(nameof(TopReservationData.Medal), converter: root.GetResource<IValueConverter>("MedalToSvgImageSourceConverter")));
            grid.Add(medalImage, 0, 0);

            var clientsLabel = new Label { Style = root.GetResource<Style>("ItemBodyLabelStyle"), VerticalOptions = LayoutOptions.Center };
            clientsLabel.SetBinding(Label.TextProperty, new Binding(nameof(TopReservationData.ClientFullNames), converter: root.GetResource<IValueConverter>("CollectionToStringAndOtherConverter")));
            grid.Add(clientsLabel, 1, 0);

            var countLabel = new Label { Style = root.GetResource<Style>("ItemBodyMicroLabelStyle"), VerticalOptions = LayoutOptions.Center };
            countLabel.SetBinding(Label.TextProperty, new Binding(nameof(TopReservationData.ReservationCount), converter: root.GetResource<IValueConverter>("ReservationCountStringConverter")));
            grid.Add(countLabel, 2, 0);

            return grid;
        }
    }
}
