/*
 * Holds one payment mode's display values for a list row, each stored through SetProperty so bound
 * views can follow changes.
 */
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Settings.PaymentMode;

public class PaymentModeItemViewModel : ViewModelBase
{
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

    private string? paymentInstructions;
    public string? PaymentInstructions
    {
        get => paymentInstructions;
        set => SetProperty(ref paymentInstructions, value);
    }

    /// <summary>
    /// Filled by the list view model with a localized label for the default mode and an empty
    /// string for every other mode.
    /// </summary>
    private string? defaultStateDescription;
    public string? DefaultStateDescription
    {
        get => defaultStateDescription;
        set => SetProperty(ref defaultStateDescription, value);
    }
}
