/*
 * Carries the previous and the new version state in the change message sent by AppVersionService.
 */
namespace Lanrobex.App.Services.AppVersion;

public class AppVersionStateChanged
{
    public AppVersionStateChanged(AppVersionState oldState, AppVersionState newState)
    {
        OldState = oldState;
        NewState = newState;
    }

    public AppVersionState OldState { get; private set; }
    public AppVersionState NewState { get; private set; }
}
