// Stand-in for the Lanrobex web server's configuration: what GetServerAppConfiguration answers, and who registers
// as a data manager. Read from the server's configuration (command line `--Name value` or environment variables).
namespace Lanrobex.Stubs.Server;

public class ServerSettings
{
    public int ServerAppConfigurationVersion { get; set; } = 1;
    public int FreeAccountMaxCustomerCount { get; set; } = 10;
    public int FreeAccountMaxDogCount { get; set; } = 1;
    public int MinSyncDelayInSec { get; set; } = 60;
    public int SyncDelayLimitApproachingInMin { get; set; } = 3 * 24 * 60;
    public int SyncDelayLimitExpiredInMin { get; set; } = 7 * 24 * 60;
    public bool SyncOnStartup { get; set; } = true;
    public int AdultDogAgeInMonths { get; set; } = 12;
    /// <summary>The oldest build of the app still allowed to connect.</summary>
    public string LastSupportedBuildNumber { get; set; } = "1";
    /// <summary>The e-mail addresses (separated by ',') that register as Administrator (data manager); others register as Trainer.</summary>
    public string AdministratorEmails { get; set; }
}
