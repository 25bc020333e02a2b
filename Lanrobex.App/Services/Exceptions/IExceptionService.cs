using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Exceptions;

///<summary>
///Service for handling exceptions in the application.
///</summary>
public interface IExceptionService
{
    /// <summary>
    /// Logs an error and shows a popup with the specified message and title.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="title">The title of the popup.</param>
    /// <param name="showBackToLogin">Indicates whether to show the "Back to login" button.</param>
    /// <param name="exceptionToLog">The exception to log.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task LogAndShowPopupErrorAsync(string message, string title, bool showBackToLogin = false, Exception exceptionToLog = null, CrashCategoryEnum crashCategory = CrashCategoryEnum.UNCAUGHT);

    /// <summary>
    /// Logs an error and displays it in a snack bar.
    /// </summary>
    /// <param name="message">The error message.</param>
    /// <param name="exceptionToLog">The exception to log.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task LogAndShowSnackBarAsync(string message, Exception exceptionToLog = null, CrashCategoryEnum crashCategory = CrashCategoryEnum.UNCAUGHT);

    /// <summary>
    /// Handles an exception and displays a popup error message.
    /// </summary>
    /// <param name="exception">The exception to handle.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task HandleExceptionAsync(Exception exception);
}
