/*
 * Describes one permission bundle: its permission names, each flagged optional, plus MAUI status
 * check and request.
 */
using Microsoft.Maui.ApplicationModel;

namespace Lanrobex.App.Services.Permission
{
    public interface ICustomPermission
    {
        (string permission, bool optional)[] RequiredPermissions { get; }
        Task<PermissionStatus> CheckStatusAsync();
        Task<PermissionStatus> RequestAsync();
    }
}
