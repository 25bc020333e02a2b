/*
 * Returns AvatarTemplate for AvatarItemViewModel items and CounterTemplate for every other item,
 * including null. Either template may itself be null.
 */
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Controls;

public class AvatarListDataTemplateSelector : DataTemplateSelector
{
    // Template for a Avatar
    public DataTemplate? AvatarTemplate { get; set; }
    
    // Template for a counter
    public DataTemplate? CounterTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        return item is AvatarItemViewModel ? AvatarTemplate : CounterTemplate;
    }
}
