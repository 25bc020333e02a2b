using Lanrobex.App.Services.Import;

namespace Lanrobex.App.Exceptions;

/// <summary>
/// Stops an import with the <see cref="ImportResult"/> to give back to the user.
/// </summary>
public class ImportResultException : Exception
{
    public ImportResult Result { get; }

    /// <summary>
    /// No message goes to the base constructor; callers read the outcome only from Result.
    /// </summary>
    public ImportResultException(ImportResult result)
    {
        Result = result;
    }
}
