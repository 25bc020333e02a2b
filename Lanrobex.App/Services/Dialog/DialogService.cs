/*
 * Shows alerts, confirmation choices, multi-button choices, error popups and loading popups
 * through the navigation service, and snackbars on the UI thread. Most modal methods build a popup
 * page, push it with PushPopupAsync, then await that popup's PopupClosedTask, so callers resume
 * only after the popup closes and receive its result. The loading helpers wrap a caller's work
 * between pushing a loading popup and removing it. The only instance state, lastPressedBackDate,
 * drives a press-back-twice-to-quit check.
 */
using Lanrobex.App.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Mopups.Pages;
using Mopups.Services;

namespace Lanrobex.App.Services.Dialog;
public class DialogService : IDialogService
{
    /// <summary>
    /// Time of the last back press that showed the quit hint. MinValue puts the first press far
    /// outside the two-second window, so the first press always shows the hint.
    /// </summary>
    private DateTime lastPressedBackDate = DateTime.MinValue;

    /// <summary>
    /// Resolved from the container on every access instead of being stored in a field.
    /// </summary>
    public INavigationService NavigationService => IoC.Resolve<INavigationService>();

    /// <summary>
    /// Takes message before title, the reverse of the modal methods, and forwards to
    /// ShowModalOkAsync with Normal style and closeOnBackPressed set to true.
    /// </summary>
    public async Task ShowAlertAsync(
        string message,
        string title,
        string buttonLabel)
        => await ShowModalOkAsync(
            title: title,
            message: message,
            okText: buttonLabel,
            okStyleEnum: ButtonStyleEnum.Normal,
            closeOnBackPressed: true);

    public void ShowSnackBar(string message)
        => ShowSnackBar(new SnackBarContent
        {
            Message = message
        });

    /// <summary>
    /// The dispatch is not awaited, so this method returns before the snackbar appears.
    /// </summary>
    public void ShowSnackBar(SnackBarContent content)
        => App.CurrentApp.Dispatcher.DispatchAsync(async () =>
        {
            var options = new SnackbarOptions
            {
                BackgroundColor = App.CurrentApp.GetColorFromRessource("Gray900"),
                TextColor = App.CurrentApp.GetColorFromRessource("WhiteColor"),
                ActionButtonTextColor = App.CurrentApp.GetColorFromRessource("AccentColor")
            };

            // With any popup open, the snackbar goes on the popup at index 0 of the stack so that
            // it can be shown with the popup open. Otherwise it goes on the Shell's current page.
            // If neither exists, nothing is shown.
            if (MopupService.Instance.PopupStack.Any())
            {
                var popupPage = MopupService.Instance.PopupStack[0];
                // Passes no action callback, an empty action label and the default duration, so
                // only the message and the colours above apply.
                await popupPage.DisplaySnackbar(
                    content.Message,
                    default,
                    string.Empty,
                    default,
                    options);
            }
            else if (Shell.Current?.CurrentPage != null)
            {
                var page = Shell.Current.CurrentPage;
                await page.DisplaySnackbar(
                    content.Message,
                    default,
                    string.Empty,
                    default,
                    options);
            }
        });

    public async Task<OKCancelEnum> ShowModalOkCancelAsync(
        string title,
        string message,
        Func<Task> okAction = default,
        Func<Task> cancelAction = default,
        string okText = default,
        string cancelText = default,
        ImageSource imageSource = default,
        ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal,
        StackOrientation buttonPanelOrientation = StackOrientation.Horizontal,
        bool cancelOnBackgroundOrBackButtonPressed = true,
        double? imageWidth = default,
        double? imageHeight = default)
    {
        // The popup gets showCancel set to true along with the caller's ok and cancel actions.
        var popupOkCancel = new _PopupOkCancel(
            title: title,
            message: message,
            showCancel: true,
            okAction: okAction,
            cancelAction: cancelAction,
            okText: okText,
            cancelText: cancelText,
            imageSource: imageSource,
            okStyleEnum: okStyleEnum,
            buttonPanelOrientation: buttonPanelOrientation,
            cancelOnBackgroundOrBackButtonPressed: cancelOnBackgroundOrBackButtonPressed,
            imageWidth: imageWidth,
            imageHeight: imageHeight);

        // Pushing completes once the popup is displayed. The user's choice only arrives through
        // PopupClosedTask, which is awaited next.
        await NavigationService.PushPopupAsync(popupOkCancel, true);

        return await popupOkCancel.PopupClosedTask;
    }

    public async Task ShowModalOkAsync(
        string title,
        string message,
        Func<Task> okAction = default,
        string okText = default,
        ImageSource imageSource = default,
        ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal,
        bool closeOnBackPressed = true,
        double? imageWidth = default,
        double? imageHeight = default)
    {
        // Passes a null cancelAction when closeOnBackPressed is true and a no-op action when it is
        // false. cancelOnBackgroundOrBackButtonPressed is true in both cases.
        var popupOkCancel = new _PopupOkCancel(
            title: title,
            message: message,
            showCancel: false,
            okAction: okAction,
            cancelAction: closeOnBackPressed ? null : () => Task.CompletedTask,
            okText: okText,
            cancelText: null,
            imageSource: imageSource,
            okStyleEnum: okStyleEnum,
            buttonPanelOrientation: StackOrientation.Horizontal,
            cancelOnBackgroundOrBackButtonPressed: true,
            imageWidth: imageWidth,
            imageHeight: imageHeight);

        await NavigationService.PushPopupAsync(popupOkCancel, true);

        // The result is discarded; awaiting it only delays the return until the popup closes.
        await popupOkCancel.PopupClosedTask;
    }

    public async Task<OKCancelEnum> ShowModalOkCancelWithBannerAsync(
            string title,
            string message,
            Func<Task> okAction = default,
            Func<Task> cancelAction = default,
            string okText = default,
            string cancelText = default,
            ImageSource bannerSource = default,
        ImageSource subImageSource = default,
            ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal)
    {
        // Unlike ShowModalOkCancelAsync, the banner variant has no button orientation, image size
        // or back-press options.
        var popupOkCancel = new _PopupOkCancelWithBanner(
            title: title,
            message: message,
            showCancel: true,
            okAction: okAction,
            cancelAction: cancelAction,
            okText: okText,
            cancelText: cancelText,
            bannerSource: bannerSource,
            subImageSource: subImageSource,
            okStyleEnum: okStyleEnum);

        await NavigationService.PushPopupAsync(popupOkCancel, true);

        return await popupOkCancel.PopupClosedTask;
    }

    public async Task<OKCancelEnum> ShowModalOkCancelWithControlsAsync(PopupOkCancelWithControlsViewModel viewModel)
    {
        var popup = new _PopupOkCancelWithControls(viewModel);

        await NavigationService.PushPopupAsync(popup, true);

        return await popup.PopupClosedTask;
    }

    /// <summary>
    /// Returns whatever the popup's closed task yields as an untyped object, so callers must cast
    /// it to the value they expect.
    /// </summary>
    public async Task<object> ShowModalMultipleButtonsAsync(
        string title,
        string message,
        IEnumerable<PopupButtonViewModel> buttons,
        ImageSource imageSource = null,
        bool addCancelButton = true)
    {
        var popup = new _PopupMultipleButtons(title, message, buttons, imageSource, addCancelButton);

        await NavigationService.PushPopupAsync(popup, true);

        return await popup.PopupClosedTask;
    }

    /// <summary>
    /// Awaits only the push and not a close task, so this returns while the error popup is still
    /// showing.
    /// </summary>
    public async Task ShowPopupErrorAsync(
        string title,
        string message,
        OnExceptionActionEnum action = OnExceptionActionEnum.Nothing)
        => await NavigationService.PushPopupAsync(
            new _PopUpExceptionView(
                title,
                message,
                action),
            true);

    public async Task<OKCancelEnum> ShowModalFilterPageAsync(_PopupFilterPage popupFilterPage)
    {
        await NavigationService.PushPopupAsync(popupFilterPage, true);

        return await popupFilterPage.PopupClosedTask;
    }

    public async Task<T> ExecuteWithPopupLoadingAsync<T>(Func<Task<T>> task, PopupLoadingViewModel viewModel = default)
    {
        // The push happens before the try block, so if pushing fails the task never runs and there
        // is no popup to remove.
        var popupLoading = await ShowPopupLoadingAsync(viewModel);
        try
        {
            return await task();
        }
        finally
        {
            // Runs on success and on failure, so the loading popup is removed even when the task
            // throws. The exception still propagates to the caller.
            await popupLoading.RemovePopupPageSafeAsync(true);
        }
    }

    public async Task ExecuteWithPopupLoadingAsync(Func<Task> task, PopupLoadingViewModel viewModel = default)
    {
        var popupLoading = await ShowPopupLoadingAsync(viewModel);
        try
        {
            await task();
        }
        finally
        {
            await popupLoading.RemovePopupPageSafeAsync(true);
        }
    }

    public async Task<_PopupLoading> ShowPopupLoadingAsync(PopupLoadingViewModel viewModel = default)
    {
        // With no view model supplied, the popup shows the generic please-wait title.
        viewModel ??= new PopupLoadingViewModel { MessageTitle = Resources_Strings.Generic_PleaseWait };
        var popupLoading = new _PopupLoading(viewModel);

        await NavigationService.PushPopupAsync(popupLoading, true);

        // The caller owns the returned popup and must remove it; nothing here closes it.
        return popupLoading;
    }

    /// <summary>
    /// Returning true consumes the back press; returning false lets it close the app. An open
    /// flyout is handled first and consumes the press.
    /// </summary>
    public bool InterceptOnBackButtonPressedCloseApp()
    {
        if (Shell.Current?.ResetFlyoutIsPresented() == true)
            return true;

        // Prevent closing app after first back button pressed
        if (DateTime.Now - lastPressedBackDate > TimeSpan.FromSeconds(2))
        {
            ShowSnackBar(Resources_Strings.App_PressAgainToQuit);

            lastPressedBackDate = DateTime.Now;
            return true;
        }

        return false;
    }
}
