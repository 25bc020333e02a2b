using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using Microsoft.Maui.Controls;
using Mopups.Pages;

namespace Lanrobex.App.Services.Dialog;

///<summary>
///Interface for the dialog service
///</summary>
public interface IDialogService
{

    /// <summary>
    /// Shows an alert to the user with a specified message, title, and button label.
    /// </summary>
    /// <param name="message">The message to display in the alert.</param>
    /// <param name="title">The title of the alert.</param>
    /// <param name="buttonLabel">The label of the button.</param>
    /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
    Task ShowAlertAsync(string message, string title, string buttonLabel);

    /// <summary>
    /// Shows a modal dialog with "OK" and "Cancel" buttons.
    /// </summary>
    /// <param name="title">The title of the modal dialog.</param>
    /// <param name="message">The message displayed in the modal dialog.</param>
    /// <param name="okAction">The action to be executed when the "OK" button is clicked.</param>
    /// <param name="cancelAction">The action to be executed when the "Cancel" button is clicked.</param>
    /// <param name="okText">The text displayed on the "OK" button.</param>
    /// <param name="cancelText">The text displayed on the "Cancel" button.</param>
    /// <param name="imageSource">The source of the image displayed in the modal dialog.</param>
    /// <param name="okStyleEnum">The style of the "OK" button.</param>
    /// <param name="buttonPanelOrientation">The orientation of the buttons panel.</param>
    /// <param name="cancelOnBackgroundOrBackButtonPressed">A value indicating whether to cancel the dialog when the background or back button is pressed.</param>
    /// <param name="imageWidth">The width of the image.</param>
    /// <param name="imageHeight">The height of the image.</param>
    /// <returns>The task result contains the result of the modal dialog.</returns>
    Task<OKCancelEnum> ShowModalOkCancelAsync(string title, string message, Func<Task> okAction = null, Func<Task> cancelAction = null, string okText = null, string cancelText = null, ImageSource imageSource = null, ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal, StackOrientation buttonPanelOrientation = StackOrientation.Horizontal, bool cancelOnBackgroundOrBackButtonPressed = true, double? imageWidth = null, double? imageHeight = null);

    /// <summary>
    /// Shows a popup with an OK button just like a popup Ok Cancel, and executes the specified action before closing.
    /// </summary>
    /// <param name="title">The title of the popup.</param>
    /// <param name="message">The message of the popup.</param>
    /// <param name="okAction">The action to be executed when the OK button is clicked.</param>
    /// <param name="okText">The text displayed on the OK button.</param>
    /// <param name="imageSource">The image to be displayed in the popup.</param>
    /// <param name="okStyleEnum">The style enum for the OK button.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task ShowModalOkAsync(string title, string message, Func<Task> okAction = null, string okText = null, ImageSource imageSource = null, ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal, bool closeOnBackPressed = true, double? imageWidth = null, double? imageHeight = null);

    /// <summary>
    /// Shows a popup with a component accepting banner image source and sub image source.
    /// </summary>
    /// <param name="title">The title of the popup.</param>
    /// <param name="message">The message of the popup.</param>
    /// <param name="okAction">The action to be executed when the OK button is clicked.</param>
    /// <param name="cancelAction">The action to be executed when the cancel button is clicked.</param>
    /// <param name="okText">The text displayed on the OK button.</param>
    /// <param name="cancelText">The text displayed on the cancel button.</param>
    /// <param name="bannerSource">The banner to be displayed in the popup.</param>
    /// <param name="subImageSource">The sub banner to be displayed in the popup.</param>
    /// <param name="okStyleEnum">The style enum for the OK button.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task<OKCancelEnum> ShowModalOkCancelWithBannerAsync(string title, string message, Func<Task> okAction = null, Func<Task> cancelAction = null, string okText = null, string cancelText = null, ImageSource bannerSource = null, ImageSource subImageSource = null, ButtonStyleEnum okStyleEnum = ButtonStyleEnum.Normal);

    /// <summary>
    /// Shows a modal dialog with "OK" and "Cancel" buttons along with custom controls inside a content view.
    /// </summary>
    /// <param name="viewModel">The view model containing properties for the modal dialog.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains an enum indicating the user's choice.</returns>
    Task<OKCancelEnum> ShowModalOkCancelWithControlsAsync(PopupOkCancelWithControlsViewModel viewModel);

    /// <summary>
    /// Snackbar function to display temporary text on the screen.
    /// </summary>
    /// <param name="message">The message to be displayed.</param>
    void ShowSnackBar(string message);

    /// <summary>
    /// Displays a snack bar with the specified content.
    /// </summary>
    /// <param name="content">The content of the snack bar.</param>
    void ShowSnackBar(Domain.Models.SnackBarContent content);

    /// <summary>
    /// Displays a popup error with the specified title, message, and action to be executed after the user dismisses the popup.
    /// </summary>
    /// <param name="title">The title of the popup.</param>
    /// <param name="message">The message of the popup.</param>
    /// <param name="okAction">The action to be executed after the user dismisses the popup.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task ShowPopupErrorAsync(string title, string message, OnExceptionActionEnum okAction);

    /// <summary>
    /// Shows a modal filter page and returns the user's selection.
    /// </summary>
    /// <param name="popupFilterPage">The popup filter page to display.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the user's selection.</returns>
    Task<OKCancelEnum> ShowModalFilterPageAsync(_PopupFilterPage popupFilterPage);

    /// <summary>
    /// Executes a task without blocking the UI thread, and displays a popup indicating that something is processing.
    /// </summary>
    /// <param name="task">The task to be executed.</param>
    /// <param name="viewModel">The view model for the popup loading page.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task ExecuteWithPopupLoadingAsync(Func<Task> task, PopupLoadingViewModel viewModel = null);

    /// <summary>
    /// Executes a task without blocking the UI thread, and displays a popup loading message.
    /// </summary>
    /// <typeparam name="T">The type of the task result.</typeparam>
    /// <param name="task">The task to be executed.</param>
    /// <param name="viewModel">The view model for the popup loading page.</param>
    /// <returns>The result of the task execution.</returns>
    Task<T> ExecuteWithPopupLoadingAsync<T>(Func<Task<T>> task, PopupLoadingViewModel viewModel = null);

    /// <summary>
    /// Shows a popup loading dialog asynchronously.
    /// </summary>
    /// <param name="viewModel">The view model for the popup loading dialog.</param>

    /// <returns>A task that represents the asynchronous operation. The task result contains the _PopupLoading object.</returns>
    Task<_PopupLoading> ShowPopupLoadingAsync(PopupLoadingViewModel viewModel = null);

    /// <summary>
    /// Shows a modal dialog with multiple buttons.
    /// </summary>
    /// <param name="title">The title of the dialog.</param>
    /// <param name="message">The message to be displayed in the dialog.</param>
    /// <param name="buttons">The collection of buttons to be displayed in the dialog.</param>
    /// <param name="imageSource">The image source for the dialog's avatar.</param>
    /// <param name="addCancelButton">A value indicating whether to add a cancel button.</param>
    /// <returns>A task representing the asynchronous operation. The task result contains the selected button's task result.</returns>
    Task<object> ShowModalMultipleButtonsAsync(string title, string message, IEnumerable<PopupButtonViewModel> buttons, ImageSource imageSource = null, bool addCancelButton = true);

    /// <summary>
    /// Returns true when the back press was consumed and the app must stay open. Returns false when
    /// the caller may let the app close, which happens only on a second press within two seconds of
    /// the last handled one.
    /// </summary>
    bool InterceptOnBackButtonPressedCloseApp();
}
