/*
 * Maps a SyncState to a fixed key string. It switches first on SyncStateEnum, and for the pending
 * and no-pending states also on SyncDelayLimitEnum.
 */
using System.Globalization;
using Lanrobex.App.Services.Sync;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converter for the current SyncState to a string describing that state
/// </summary>
public class SyncStateToSyncStateStringConverter : IValueConverter
{
    /// <summary>
    /// The conversion is one-way, so binding back from a string is not supported.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is SyncState syncState)
        {
            switch (syncState.SyncStateEnum)
            {
                case SyncStateEnum.Error:
                    return "Error";

                case SyncStateEnum.Synchronizing:
                    return "Synchronizing";

                case SyncStateEnum.NoPendingChanges:
                    // Only the Valid and ValidAndApproachingLimit delay limits produce a key here.
                    // Any other limit breaks out, and the converter then returns null.
                    switch (syncState.SyncDelayLimitEnum)
                    {
                        case SyncDelayLimitEnum.Valid:
                            return "NoPendingChanges_SyncLimitValid";

                        case SyncDelayLimitEnum.ValidAndApproachingLimit:
                            return "NoPendingChanges_SyncValidAndApproachingLimit";
                    }

                    break;

                case SyncStateEnum.HasPendingChanges:
                    switch (syncState.SyncDelayLimitEnum)
                    {
                        case SyncDelayLimitEnum.Valid:
                            return "HasPendingChanges_SyncValid";

                        case SyncDelayLimitEnum.ValidAndApproachingLimit:
                            return "HasPendingChanges_SyncValidAndApproachingLimit";
                    }

                    break;
            }

            // Reached for SyncStateEnum values not listed above or for unmatched delay limits, so
            // the binding receives null rather than a string.
            return null;
        }

        // Input that is not a SyncState, including null, also yields null.
        return null;
    }
}
