/*
 * Builds the import page's navigation row: a horizontal layout with a localized cancel button
 * wired to the view model's previous-step command and a localized next button wired to its
 * next-step command.
 */
using LocalizationResourceManager.Maui;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.ViewModels.Clients.Import;

namespace Lanrobex.App.Views.Clients.Import
{
    public partial class ImportPage : ContentPage, Lanrobex.App.Views.Shared.IAwaitablePage<Lanrobex.Domain.Enum.OKCancelEnum>
    {
        private sealed partial class NavigationButtonsTemplate
        {
            internal object LoadDataTemplate()
            {
                var cancelButton = new Button();
                var nextButton = new Button();
                var stackLayout = new StackLayout();

                stackLayout.Orientation = StackOrientation.Horizontal;
                stackLayout.Spacing = 20;
                stackLayout.Margin = new Thickness(0, 20, 0, 0);
                // The layout's BindingContext is bound through a self-relative source; the
                // buttons' command bindings give only a path, so they resolve against the context
                // they inherit from this layout.
                stackLayout.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: RelativeBindingSource.Self));

                var cancelText = new TranslateExtension();
                cancelText.Text = "Generic_Cancel";
                // The extension's provided value is a binding rather than a string, so the text
                // follows the translation looked up under the key.
                cancelButton.SetBinding(Button.TextProperty, ((IMarkupExtension<BindingBase>)cancelText).ProvideValue(null));
                // Looked up as a dynamic resource; the next button gets no explicit style.
                cancelButton.SetDynamicResource(VisualElement.StyleProperty, "ButtonOutline");
                cancelButton.HorizontalOptions = LayoutOptions.FillAndExpand;
                cancelButton.SetBinding(Button.CommandProperty, nameof(ImportViewModel.GoToPreviousCommand));
                stackLayout.Children.Add(cancelButton);

                var nextText = new TranslateExtension();
                nextText.Text = "Generic_Next";
                nextButton.SetBinding(Button.TextProperty, ((IMarkupExtension<BindingBase>)nextText).ProvideValue(null));
                nextButton.HorizontalOptions = LayoutOptions.FillAndExpand;
                nextButton.SetBinding(Button.CommandProperty, nameof(ImportViewModel.GoToNextCommand));
                stackLayout.Children.Add(nextButton);

                return stackLayout;
            }
        }
    }
}
