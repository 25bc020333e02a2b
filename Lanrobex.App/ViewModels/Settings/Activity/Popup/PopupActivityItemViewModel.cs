/*
 * Minimal activity item with only an id and a name for popup lists. ConvertFrom maps an
 * ActivityEntity to it and returns null for null input, so a lookup result that may be null can be
 * passed directly.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Settings.Activity.Popup;

public class PopupActivityItemViewModel: ViewModelBase
{
    private Guid id;
    
    public Guid Id
    {
        get => id;
        set { SetProperty(ref id, value); }
    }
    
    private string name;
    
    public string Name
    {
        get => name;
        set { SetProperty(ref name, value); }
    }
    
    
    public static PopupActivityItemViewModel? ConvertFrom(ActivityEntity? activityEntity)
    {
        if (activityEntity == null)
            return null;
        
        return new PopupActivityItemViewModel()
        {
            Id = activityEntity.Id,
            Name = activityEntity.Name,
        };
    }
}
