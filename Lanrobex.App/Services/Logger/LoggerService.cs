/*
 * Logs debug messages to the console and reports exceptions to Sentry. DebugAsync prints the
 * message prefixed with the category's database code. ReportErrorAsync first awaits the connected
 * user from the authentication service resolved through IoC. It then sends the exception to Sentry
 * with that user, plus the category code and the full exception text as extras.
 */
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.TinyIoC;
using Sentry;

namespace Lanrobex.App.Services.Logger;

using Domain.Enum;

public class LoggerService : ILoggerService
{
    public async Task DebugAsync(string message, CrashCategoryEnum category)
    {
        Console.WriteLine($"[{category.GetDbCode()}] {message}");

        await Task.CompletedTask;
    }

    // Capture remote crash : système en ligne
    public async Task ReportErrorAsync(Exception exception, CrashCategoryEnum category)
    {
        var connectedUser = await IoC.Resolve<IAuthentificationService>().GetSentryConnectedUserAsync();

        SentrySdk.CaptureException(exception, scope =>
        {
            // Le user
            scope.User = connectedUser;

            // Les données supplémentaires
            scope.SetExtras(new Dictionary<string, object>
            {
                { "CrashCategory", category.GetDbCode()  },
                { "StackTrace", exception.ToString() }
            });
        });
    }
}
