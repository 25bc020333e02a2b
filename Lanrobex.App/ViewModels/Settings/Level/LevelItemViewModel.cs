/*
 * Holds the bindable state of one level row: an id, an enabled flag, a name, usage and
 * default-state texts, and an image. Every setter goes through the inherited SetProperty instead
 * of writing its backing field directly, so changes follow the base class's property handling.
 */
using Lanrobex.App.ViewModels.Base;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.ViewModels.Settings.Level;

public class LevelItemViewModel : ViewModelBase
{
    /// <summary>
    /// Parameterless and empty, so instances are filled in through object initializers.
    /// </summary>
    public LevelItemViewModel()
    {
    }
    private Guid id;

    public Guid Id
    {
        get => id;
        set => SetProperty(ref id, value);
    }
    private bool isEnabled;

    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }

    private string? name;

    public string? Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    private string? usageDescription;

    public string? UsageDescription
    {
        get => usageDescription;
        set => SetProperty(ref usageDescription, value);
    }
    private string? defaultStateDescription;

    public string? DefaultStateDescription
    {
        get => defaultStateDescription;
        set => SetProperty(ref defaultStateDescription, value);
    }
    private ImageSource? imageSource;

    public ImageSource? ImageSource
    {
        get => imageSource;
        set => SetProperty(ref imageSource, value);
    }
}
