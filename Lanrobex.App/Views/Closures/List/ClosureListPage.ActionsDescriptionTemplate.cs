/*
 * Builds the closure list's actions-description label, binding its text to a localized resource
 * and looking its style up first in the page's resources, then the application's.
 */
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls.Xaml;
using Mopups.Pages;
using Mopups.Services;
using LocalizationResourceManager.Maui;
using Syncfusion.Maui.ListView;

namespace Lanrobex.App.Views.Closures.List;

public partial class ClosureListPage : ContentPage, IAwaitablePage<ChangedEnum>
{
    private DataTemplate CreateActionsDescriptionTemplate()
    {
        return new DataTemplate(() =>
        {
            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, TranslateBinding("ClosureList_Actions_Description"));
            descriptionLabel.Style = FindStyle("TitleDescriptionLabelStyle");
            descriptionLabel.Padding = new Thickness(20, 20, 20, 10);
            return descriptionLabel;
        });
    }

    private static BindingBase TranslateBinding(string key)
    {
        var translate = new TranslateExtension { Text = key };
        // A null service provider is passed, and the extension's binding, not a fixed string,
        // supplies the label text for the key.
        return ((IMarkupExtension<BindingBase>)translate).ProvideValue(null!);
    }

    private Style FindStyle(string key)
    {
        // When both dictionaries hold the key, the page's entry wins; the application is only
        // consulted if it exists.
        if (Resources.TryGetValue(key, out var value)
            || (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out value)))
        {
            // A non-Style value under the key yields null, just like a missing key.
            return value as Style;
        }

        return null;
    }
}
