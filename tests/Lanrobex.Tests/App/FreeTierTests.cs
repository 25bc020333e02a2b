/*
 * Checks the free tier's client quota end to end. The test starts the app on a fresh data folder,
 * sets a server configuration allowing two clients, creates three enabled clients one day apart,
 * then reads the premium service's locked-client report.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Configuration;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.Services.Premium;
using Lanrobex.App.TinyIoC;
using Xunit;

namespace Lanrobex.Tests.App;

[Collection("App")]
public class FreeTierTests
{
    // No subscription in action: only the most recently created clients, up to the server's free quota, are unlocked.
    [Fact]
    public async Task WithoutSubscription_OnlyTheNewestClientsOfTheFreeQuota_AreUnlocked()
    {
        AppStart.NewDataFolder();
        await AppStart.StartAsync();
        await new ServerAppConfigurationDao().ReplaceSingleton(new ServerAppConfigurationEntity { FreeAccountMaxCustomerCount = 2 });
        var clients = Enumerable.Range(0, 3)
            .Select(day => new ClientEntity { Id = Guid.NewGuid(), LastName = $"Client {day}", IsEnabled = true, CreationDate = DateTime.Today.AddDays(day) })
            .ToList();
        foreach (var client in clients)
            await new ClientDao().InsertOrReplaceAsync(client);

        var report = await IoC.Resolve<IPremiumService>().GetLockedClientsAsync();

        // Clients were created on day offsets 0, 1 and 2, so with a quota of two the clients at
        // indexes 1 and 2 stay unlocked and only index 0, the oldest, is locked.
        Assert.Equal([true, false, false], clients.Select(client => report.IsLocked(client.Id)));
    }
}
