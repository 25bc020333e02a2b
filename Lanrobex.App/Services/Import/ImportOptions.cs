namespace Lanrobex.App.Services.Import;

/// <summary>
/// What the user chose to do with the clients of the imported file (step 4 of the import).
/// </summary>
public class ImportOptions
{
    /// <summary>
    /// Choosing none of the three makes ImportAsync return without opening a transaction.
    /// </summary>
    public bool InsertClients { get; set; }
    public bool UpdateClients { get; set; }
    public bool DeleteClients { get; set; }

    // The user confirmed that the remaining unit counts of existing memberships are replaced by the file's
    public bool IsUpdateUnitCountConfirmed { get; set; }
}
