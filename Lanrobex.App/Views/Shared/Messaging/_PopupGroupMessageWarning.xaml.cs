/*
 * Shows a group SMS warning whose text depends on the platform, and reports whether the user
 * confirmed or dismissed it. The page binds to itself. OK and Cancel each set Result and then
 * remove the popup through the navigation service. OnDisappearing then completes PopupClosedTask
 * with that Result, so callers await the task once the page has appeared. Background taps and the
 * back button both go through Cancel.
 */
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Mvvm.Input;
using LocalizationResourceManager.Maui;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Devices;
using Mopups.Pages;
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared.Messaging;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _PopupGroupMessageWarning : PopupPage
{
    /// <summary>
    /// Defaults to Cancel, so a close that never ran OKCommand reports Cancel.
    /// </summary>
    OKCancelEnum Result = OKCancelEnum.Cancel;

    public Task<OKCancelEnum> PopupClosedTask => _taskCompletionSource.Task;
    /// <summary>
    /// Recreated in OnAppearing, so each showing of the page gets a fresh task.
    /// </summary>
    TaskCompletionSource<OKCancelEnum> _taskCompletionSource;

    /// <summary>
    /// Each of these four texts uses the iOS resource on iOS and the Android resource on every
    /// other platform.
    /// </summary>
    public string SMS_Warning_2_1
        => DeviceInfo.Platform == DevicePlatform.iOS ? Resources_Strings.EditMessage_SMS_Warning_2_IOS_1 : Resources_Strings.EditMessage_SMS_Warning_2_Android_1;
    public string SMS_Warning_2_2
        => DeviceInfo.Platform == DevicePlatform.iOS ? Resources_Strings.EditMessage_SMS_Warning_2_IOS_2 : Resources_Strings.EditMessage_SMS_Warning_2_Android_2;
    public string SMS_Warning_2_3
        => DeviceInfo.Platform == DevicePlatform.iOS ? Resources_Strings.EditMessage_SMS_Warning_2_IOS_3 : Resources_Strings.EditMessage_SMS_Warning_2_Android_3;
    public string SMS_Warning_2_4
        => DeviceInfo.Platform == DevicePlatform.iOS ? Resources_Strings.EditMessage_SMS_Warning_2_IOS_4 : Resources_Strings.EditMessage_SMS_Warning_2_Android_4;

    bool isWarningGroupSMSUnderstood = false;
    public bool IsWarningGroupSMSUnderstood
    {
        get => isWarningGroupSMSUnderstood;
        set
        {
            isWarningGroupSMSUnderstood = value;
            OnPropertyChanged();
        }
    }

    public ICommand GoToUrlCommand => new AsyncRelayCommand(async () =>
    {
        var openUrlService = IoC.Resolve<IOpenUrlService>();
        // The fourth warning text also serves as the URL that gets opened.
        await openUrlService.OpenUrlAsync(SMS_Warning_2_4);
    });

    public ICommand OKCommand => new AsyncRelayCommand(async () =>
    {
        // Result is set before removal because removing the page leads to OnDisappearing, which
        // publishes it.
        Result = OKCancelEnum.OK;
        var navigationService = IoC.Resolve<INavigationService>();
        await navigationService.RemovePopupPageAsync(this, true);
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        Result = OKCancelEnum.Cancel;
        var navigationService = IoC.Resolve<INavigationService>();
        await navigationService.RemovePopupPageAsync(this, true);
    });

    public _PopupGroupMessageWarning()
    {
        InitializeComponent();
        BindingContext = this;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        _taskCompletionSource = new TaskCompletionSource<OKCancelEnum>();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Hands the awaiting caller whichever result the last command set.
        _taskCompletionSource.SetResult(Result);
    }

    protected override bool OnBackgroundClicked()
    {
        CancelCommand.Execute(null);
        // Returning false keeps the popup from closing itself, since CancelCommand already removes
        // it.
        return false;
    }
    protected override bool OnBackButtonPressed()
    {
        CancelCommand.Execute(null);
        // Returning true marks the back press as handled, so only CancelCommand closes the page.
        return true;
    }
}
