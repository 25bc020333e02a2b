/*
 * Holds one version status together with the local time it was created. The constructor is
 * private, so instances come only from the four factories, and each factory stamps DateTime.Now.
 * Both properties are get-only and cannot change after construction.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.AppVersion;

public class AppVersionState
{
    private AppVersionState(AppVersionStateEnum appVersionStateEnum, DateTime date)
    {
        this.AppVersionStateEnum = appVersionStateEnum;
        this.Date = date;
    }

    public AppVersionStateEnum AppVersionStateEnum { get; }
    public DateTime Date { get; }

    public static AppVersionState UpdateRecommended()
    {
        return new AppVersionState(AppVersionStateEnum.UpdateRecommended, DateTime.Now);
    }

    public static AppVersionState UpdateRecommended_WithWarning()
    {
        return new AppVersionState(AppVersionStateEnum.UpdateRecommended_WithWarning, DateTime.Now);
    }

    public static AppVersionState NotSupportedAnymore()
    {
        return new AppVersionState(AppVersionStateEnum.NotSupportedAnymore, DateTime.Now);
    }

    public static AppVersionState UpToDate()
    {
        return new AppVersionState(AppVersionStateEnum.UpToDate, DateTime.Now);
    }
}
