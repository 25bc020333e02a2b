using Lanrobex.Domain.Models;

namespace Lanrobex.App.Services.Closure;

/// <summary>
/// Provides methods for formatting messages related to closures and getting suggested messages for closures.
/// </summary>
public interface IClosureService
{
    /// <summary>
    /// Formats a message with closure details for multiple dates replacing keywords in message format.
    /// </summary>
    /// <param name="messageFormat">The message format to be formatted.</param>
    /// <param name="closureRange">The range of dates for the closure.</param>
    /// <param name="organisationId">The ID of the organisation.</param>
    /// <returns>The formatted message.</returns>
    /// <remarks>The option ClosureDate has to be enabled</remarks>
    Task<string> FormatMessageAsync(string messageFormat, DateTimeRange? closureRange, Guid organisationId);

    ///<summary>
    /// Asynchronously retrieves the suggested message for a closure from the organisation's saved settings.
    ///</summary>
    ///<param name="closureId">The ID of the closure.</param>
    ///<returns>A task representing the asynchronous operation. The task result is the suggested message for the closure.</returns>
    Task<SuggestedMessage> GetClosureSuggestedMessageAsync(Guid closureId);
}
