namespace Lanrobex.App.Services.Connectivity;

/// <summary>
/// Interface for managing connectivity services.
/// </summary>
public interface IConnectivityService
{
    /// <summary>
    /// Determines whether the device is currently online.
    /// </summary>
    /// <returns>True if the device is online; false otherwise.</returns>
    bool IsDeviceOnline();

    /// <summary>
    /// Asserts that the device is online, showing a dialog if it is not.
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. The task result contains a boolean value indicating whether the device is online.</returns>
    Task<bool> AssertOnlineWithDialog();
}
