/*
 * Builds in code a horizontal row holding a Previous and a Next button for the import page. Both
 * button texts come from localized bindings made by Translate, and the button commands bind to the
 * view model's GoToPreviousCommand and GoToNextCommand.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.Import;

public partial class ImportPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    private sealed partial class PreviousNextButtonsTemplate
    {
        internal object LoadDataTemplate()
        {
            var buttonBack = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            buttonBack.SetBinding(Button.TextProperty, Translate("Generic_Previous"));
            // The outline style is set as a dynamic resource, so it is looked up in the resources
            // at runtime, and the Next button keeps the default button style.
            buttonBack.SetDynamicResource(VisualElement.StyleProperty, "ButtonOutline");
            buttonBack.SetBinding(Button.CommandProperty, new Binding(nameof(ImportViewModel.GoToPreviousCommand)));

            var buttonNext = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            buttonNext.SetBinding(Button.TextProperty, Translate("Generic_Next"));
            // Using nameof ties the binding path to the view model property, so renaming that
            // command breaks the build instead of leaving the binding silently unresolved.
            buttonNext.SetBinding(Button.CommandProperty, new Binding(nameof(ImportViewModel.GoToNextCommand)));

            var buttonsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 20,
                Margin = new Thickness(0, 20, 0, 0)
            };
            buttonsLayout.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: RelativeBindingSource.Self));
            buttonsLayout.Children.Add(buttonBack);
            buttonsLayout.Children.Add(buttonNext);

            return buttonsLayout;
        }

        private static BindingBase Translate(string key)
        {
            var extension = new TranslateExtension { Text = key };
            // The cast picks the typed ProvideValue, so the result is a BindingBase that
            // SetBinding accepts.
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(null);
        }
    }
}
