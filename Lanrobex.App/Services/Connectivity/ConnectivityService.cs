using Lanrobex.App.Services.Dialog;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Networking;

namespace Lanrobex.App.Services.Connectivity;

public class ConnectivityService : IConnectivityService
{
    /// <summary>
    /// Don't know why, but we have dismaly slow first call to <see cref="Connectivity.Current"/>.NetworkAccess
    /// </summary>
    public bool IsDeviceOnline()
    {
        // Only full internet access counts as online; constrained, local-only or unknown access
        // all report offline.
        return Microsoft.Maui.Networking.Connectivity.NetworkAccess == NetworkAccess.Internet;
    }

    public async Task<bool> AssertOnlineWithDialog()
    {
        // The dialog is awaited before returning false, so the caller resumes only after the user
        // has dismissed it.
        if (IsDeviceOnline() == false)
        {
            // We dont use PopupNavigation here because we need to have a proper PopupPage that can be pushed by MopupService.
            // But we have a bug : the popup bugged the first Task.Delay in App.PreInitAndConfigureContentPage() so we cannot have 
            // a very quick login after installing the app.
            await IoC.Resolve<IDialogService>().ShowModalOkAsync(
                Resources_Strings.Generic_Offline,
                Resources_Strings.Generic_FeatureOnlyAvailableOnline,
                imageSource: Helpers.ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                okStyleEnum: ButtonStyleEnum.Delete);
            return false;
        }

        return true;
    }
}
