using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// View model of the NotificationList, which stacks the app version bar and the sync bar (each with its own view model).
/// </summary>
public class NotificationListViewModel : ViewModelBase
{
    private static NotificationListViewModel current;

    /// <summary>
    /// Created on first access; every later access returns the same instance.
    /// </summary>
    public static NotificationListViewModel Current => current ??= new NotificationListViewModel();
}
