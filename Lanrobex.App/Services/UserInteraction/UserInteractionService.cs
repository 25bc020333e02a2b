/*
 * Records the local time of the latest user interaction and checks whether it falls within a given
 * span before now.
 */
using System;

namespace Lanrobex.App.Services.UserInteraction;

public class UserInteractionService : IUserInteractionService
{
    private DateTime lastUserInteractionDate = DateTime.MinValue;

    public UserInteractionService()
    {
    }

    public void ReportUserInteraction()
    {
        lastUserInteractionDate = DateTime.Now;
    }

    public bool HasUserInteractedSince(TimeSpan duration)
    {
        // With no report yet, MinValue keeps this false for any realistic span.
        return lastUserInteractionDate.Add(duration) > DateTime.Now;
    }
}
