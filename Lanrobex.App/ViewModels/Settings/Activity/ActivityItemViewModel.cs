/*
 * Holds one activity row for a list: its id, enabled state, name, two usage texts and the colour
 * of the client usage text. Each setter goes through SetProperty from the base view model, so
 * bound views are notified when a value changes. Instances are filled by object initializer after
 * the empty constructor.
 */
using Lanrobex.App.ViewModels.Base;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.ViewModels.Settings.Activity;

public class ActivityItemViewModel : ViewModelBase
{
    private Guid id;
    public Guid Id
    {
        get => id;
        set { SetProperty(ref id, value); }
    }
    
    private bool isEnabled;
    public bool IsEnabled
    {
        get => isEnabled;
        set { SetProperty(ref isEnabled, value); }
    }

    private string name;
    public string Name
    {
        get => name;
        set { SetProperty(ref name, value); }
    }

    private string usageInOfferDescription;

    public string UsageInOfferDescription
    {
        get => usageInOfferDescription;
        set { SetProperty(ref usageInOfferDescription, value); }
    }

    private string usageByClientsDescription;
    
    public string UsageByClientsDescription
    {
        get => usageByClientsDescription;
        set { SetProperty(ref usageByClientsDescription, value); }
    }
    
    /// <summary>
    /// ActivityListViewModel sets this to the green or red text colour resource, depending on
    /// whether any client has a running membership on the activity.
    /// </summary>
    private Color usageByClientsColor;
    
    public Color UsageByClientsColor
    {
        get => usageByClientsColor;
        set { SetProperty(ref usageByClientsColor, value); }
    }

    public ActivityItemViewModel()
    {
        
    }
}
