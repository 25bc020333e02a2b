/*
 * Builds the shell's flyout visuals in code. Each flyout item is a two-column grid with an icon
 * and a title, both bound to the item. The three menu templates all return the same thin separator
 * line. Errors raised while the shell appears or disappears are wrapped into one exception and
 * handed to the app's exception service, and the call does not wait for the handling to finish.
 */
using Lanrobex.App.Services.Exceptions;
using Lanrobex.App.TinyIoC;

namespace Lanrobex.App
{
    /// <summary>
    /// The templates of the flyout built by the compiled AppShell (items as in AppShell.xaml's ItemTemplate, separators between menu groups).
    /// </summary>
    public partial class AppShell
    {
        private object CreateFlyoutItemTemplateContent()
        {
            // Each row is a fixed 50 units high. The first column is 54 wide so the 32x32 icon
            // sits centered with room around it. The title takes all remaining width.
            var grid = new Grid
            {
                HeightRequest = 50,
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(54)),
                    new ColumnDefinition(GridLength.Star)
                }
            };

            var image = new Image
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 32,
                WidthRequest = 32
            };
            // Bound by path, so the templated flyout item, as BindingContext, supplies FlyoutIcon
            // here and Title below.
            image.SetBinding(Image.SourceProperty, "FlyoutIcon");
            grid.Add(image, 0, 0);

            var label = new Label
            {
                FontSize = 14,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.FromArgb("#D2000000"),
                Margin = new Thickness(20, 0, 0, 0)
            };
            label.SetBinding(Label.TextProperty, "Title");
            grid.Add(label, 1, 0);

            return grid;
        }

        private object CreateMenuTemplateAfterSettings() => CreateMenuSeparator();

        private object CreateMenuTemplateAfterTutorial() => CreateMenuSeparator();

        private object CreateMenuTemplateAfterLogout() => CreateMenuSeparator();

        /// <summary>
        /// All three separator templates call this. Each call creates a new BoxView, because one
        /// view instance can only have a single parent.
        /// </summary>
        private static View CreateMenuSeparator()
        {
            return new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(10, 5),
                Color = (Color)GetStaticResource("BorderColor")
            };
        }

        /// <summary>
        /// Shows an exception raised by the shell's appearing/disappearing through the app's exception service.
        /// </summary>
        private static class ExceptionService
        {
            public static void ShowInvalidOperationException(string message, string stackTrace)
            {
                // The message and stack trace are joined with a newline into one
                // InvalidOperationException. The returned task is discarded with _, so this method
                // returns before the handling completes.
                _ = IoC.Resolve<IExceptionService>().HandleExceptionAsync(new InvalidOperationException($"{message}{Environment.NewLine}{stackTrace}"));
            }
        }
    }
}
