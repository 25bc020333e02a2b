/*
 * Declares recording user interaction and asking whether it occurred within a time span.
 */
namespace Lanrobex.App.Services.UserInteraction
{
    public interface IUserInteractionService
    {
        void ReportUserInteraction();
        bool HasUserInteractedSince(TimeSpan duration);
    }
}
