namespace Lanrobex.App.DatabaseEntities
{
    using Lanrobex.App.DatabaseEntities.Base;

    /// <summary>
    /// Local sync bookmark; the row version is held as text, not as a number.
    /// </summary>
    public class SyncInfo : Entity
    {
        // Max rowversion of the synced row
        public string MaxRowVersion { get; set; }

        // local database version
        public int LastLocalDataBaseVersion { get; set; }

        // Last sync date
        public DateTime LastSyncDate { get; set; }
    }
}
