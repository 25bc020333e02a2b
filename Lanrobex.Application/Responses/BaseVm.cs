/*
 * Abstract base for view models; each subclass must pass the enabled flag through its constructor.
 */
namespace Lanrobex.Application.Responses;

public abstract class BaseVm
{
    protected BaseVm(bool isEnabled)
    {
        IsEnabled = isEnabled;
    }

    public bool IsEnabled { get; set; }
}
