/*
 * Data loading choices: sync when delays have elapsed, or load the account and sync.
 */
namespace Lanrobex.Domain.Enum;

public enum DataLoadingActionEnum
{
    SyncIfDelaysAreElapsed,

    LoadAccountAndSync
}
