using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.Logger;

///<summary>Interface for logging services used to report errors to the service backend.</summary>
public interface ILoggerService
{
    /// <summary>
    /// Logs an error asynchronously.
    /// </summary>
    /// <param name="exception">The exception to be logged.</param>
    /// <param name="category">The category of the exception.</param>
    /// <returns>A task representing the asynchronous logging operation.</returns>
    Task ReportErrorAsync(Exception exception, CrashCategoryEnum category);

    /// <summary>
    /// Logs a debug message asynchronously.
    /// </summary>
    /// <param name="message">The message to be logged.</param>
    /// <param name="category">The category of the message.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    Task DebugAsync(string message, CrashCategoryEnum category);
}
