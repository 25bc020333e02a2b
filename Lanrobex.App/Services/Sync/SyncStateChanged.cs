/*
 * Message payload pairing the sync state before and after a change.
 */
namespace Lanrobex.App.Services.Sync
{
    public class SyncStateChanged
    {
        public SyncStateChanged(SyncState oldState, SyncState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public SyncState OldState { get; private set; }

        public SyncState NewState { get; private set; }
    }
}
