/*
 * Manages local client records. Queries go through ClientDao, and saves are passed to
 * SyncService.ExecuteAndPushOfflineFeature as two delegates. Writes that span clients, dogs,
 * memberships and reservations run inside one SQLite transaction from
 * ISQLiteAsyncConnectionSecure. The overloads that take a SQLiteConnection let a caller's
 * transaction be joined instead of opening a new one. Enabling or disabling can cascade to the
 * client's dogs, and deletion always cascades to dogs, memberships and reservations. Collaborating
 * services are resolved from the container at the point of use.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.Services.Reservation;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Lanrobex.Domain.Sorts.Client;
using SQLite;

namespace Lanrobex.App.Services.Client;

public class ClientService : IClientService
{
    public ClientService()
    {
    }

    public ISyncService SyncService => IoC.Resolve<ISyncService>();
    public IDogService DogService => IoC.Resolve<IDogService>();

    public async Task<List<ClientEntity>> GetAllAsync(ClientFilter filter, ClientSortEnum sort = ClientSortEnum.LastNameFirstName, int maxResultCount = 0)
    {
        var clientDao = new ClientDao();
        // Forwards the filter, sort and maxResultCount to ClientDao unchanged.
        return await clientDao.GetAllAsync(filter, sort, maxResultCount);
    }

    /// <summary>
    /// Get all clients which are enabled and with a membership which is ongoing
    /// </summary>
    public async Task<List<ClientEntity>> GetAllClientsWithOngoingMembershipAsync()
    {
        // Deleted and disabled clients are excluded, and clients with an ongoing membership are
        // included; the DAO applies these flags.
        ClientFilter clientFilter = new();
        clientFilter.IncludeDeleted = false;
        clientFilter.IncludeDisabled = false;
        clientFilter.IncludeMembershipOngoing = true;

        return await GetAllAsync(clientFilter);
    }

    public async Task<ClientEntity> FindAsync(Guid clientId)
    {
        ClientDao clientDao = new();
        return await clientDao.FindAsync(clientId);
    }

    public async Task<List<ClientEntity>> FindAllAsync(IEnumerable<Guid> clientIds)
    {
        ClientDao clientDao = new();
        return await clientDao.FindAllAsync(clientIds);
    }

    public async Task SaveAsync(ClientChange clientChange, DogChange dogChange, MembershipChange membershipChange)
    {
        // The sync service receives one delegate that saves the changes as given, and one that
        // saves the results of ClearPendingChanges. A null change stays null in the second
        // delegate through ?., so SaveLocallyAsync skips it.
        await SyncService.ExecuteAndPushOfflineFeature(
            () => SaveLocallyAsync(clientChange, dogChange, membershipChange),
            () => SaveLocallyAsync(clientChange?.ClearPendingChanges(), dogChange?.ClearPendingChanges(), membershipChange?.ClearPendingChanges()));
    }

    private async Task SaveLocallyAsync(ClientChange clientChange, DogChange dogChange, MembershipChange membershipChange)
    {
        IDogService dogService = IoC.Resolve<IDogService>();
        IMembershipService membershipService = IoC.Resolve<IMembershipService>();
        // The client, dog and membership writes share one transaction, in that order, and any null
        // change is skipped.
        await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async transaction =>
        {
            if (clientChange != null)
            {
                await SaveLocallyAsync(clientChange, transaction);
            }
            if (dogChange != null)
            {
                await dogService.SaveLocallyAsync(dogChange, transaction);
            }
            if (membershipChange != null)
            {
                await membershipService.SaveLocallyAsync(membershipChange, transaction);
            }
        });
    }

    public async Task SaveAsync(ClientChange clientChange)
    {
        // Unlike the three-argument overload, this one calls ClearPendingChanges without a null
        // check, so clientChange must not be null.
        await SyncService.ExecuteAndPushOfflineFeature(
            () => SaveLocallyAsync(clientChange),
            () => SaveLocallyAsync(clientChange.ClearPendingChanges()));
    }

    private async Task SaveLocallyAsync(ClientChange clientChange)
    {
        await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async transaction =>
        {
            await SaveLocallyAsync(clientChange, transaction);
        });
    }

    private async Task SaveLocallyAsync(ClientChange clientChange, SQLiteConnection transaction)
    {
        // Only the Client entity of the change is written here.
        await new ClientDao().InsertOrReplaceAsync(clientChange.Client, transaction);
    }

    public async Task<bool> UpdateIsEnabledAsync(Guid clientId, bool isEnabled, bool shouldCascadeUpdate = false)
    {
        ClientDao clientDao = new();
        // The returned value reflects only the client update; the result of the dog cascade is
        // ignored.
        var success = await clientDao.UpdateIsEnabledAsync(clientId, isEnabled);
        if (shouldCascadeUpdate)
        {
            var clientDogs = await DogService.GetAllByClientIdAsync(clientId, true);
            // Only dogs whose IsEnabled differs from the target are passed on. Example: enabling a
            // client with one enabled dog and one disabled dog updates only the disabled dog.
            List<Guid> dogIds = clientDogs
                .Where(dog => dog.IsEnabled != isEnabled)
                .Select(dog => dog.Id)
                .ToList();
            await DogService.UpdateIsEnabledAsync(dogIds, isEnabled);
        }
        return success;
    }

    public async Task<bool> UpdateIsEnabledAsync(IEnumerable<Guid> clientIds, bool isEnabled, bool shouldCascadeOnDogs = false)
    {
        var result = true;
        // Each client is updated separately with no shared transaction, and the loop continues
        // after a failure. The result is false if any update fails, and true for an empty list.
        foreach (var clientId in clientIds)
        {
            if (!await this.UpdateIsEnabledAsync(clientId, isEnabled, shouldCascadeOnDogs))
            {
                result = false;
            }
        }
        return result;
    }

    public async Task<bool> DeleteWithChildrenAsync(Guid clientId, bool isDeleted)
    {
        ISQLiteAsyncConnectionSecure sqliteAsyncConnectionSecure = IoC.Resolve<ISQLiteAsyncConnectionSecure>();
        var result = false;
        // result is set inside the transaction callback and stays false if the callback does not
        // assign it.
        await sqliteAsyncConnectionSecure.RunTaskInTransactionAsync(async (SQLiteConnection transaction) =>
        {
            result = await DeleteWithChildrenAsync(clientId, isDeleted, transaction);
        });
        return result;
    }

    public async Task<bool> DeleteWithChildrenAsync(Guid clientId, bool isDeleted, SQLiteConnection transaction)
    {
        ClientDao clientDao = new();
        // The client is marked first, then its dogs, memberships and reservations, all within the
        // caller's transaction. Only the client delete decides the returned value. Each child
        // query gets !isDeleted as its third argument.
        var success = await clientDao.DeleteAsync(clientId, isDeleted, transaction);

        // Delete all children
        // Dog
        IDogService dogService = IoC.Resolve<IDogService>();
        List<DogEntity> dogs = await dogService.GetAllByClientIdAsync(clientId, true, !isDeleted, transaction);
        await dogService.DeleteAllWithChildrenAsync(dogs.Select(entity => entity.Id), isDeleted, transaction);

        // Memberships
        IMembershipService membershipService = IoC.Resolve<IMembershipService>();
        List<MembershipEntity> memberships = await membershipService.GetAllByClientIdAsync(clientId, true, !isDeleted, transaction);
        await membershipService.DeleteAllWithChildrenAsync(memberships.Select(entity => entity.Id), isDeleted, transaction);

        // Reservations
        IReservationService reservationService = IoC.Resolve<IReservationService>();
        var reservations = await reservationService.GetAllByClientIdAsync(clientId, true, !isDeleted, transaction);
        await reservationService.DeleteAllWithChildrenAsync(reservations.Select(entity => entity.Id), isDeleted, transaction);

        return success;        
    }

    public async Task DeleteAllWithChildrenAsync(IEnumerable<Guid> clientIds, bool isDeleted, SQLiteConnection transaction = null)
    {
        // With no transaction, a new one covers every client in the list; otherwise each deletion
        // joins the caller's transaction.
        if (transaction == null)
        {
            await IoC.Resolve<ISQLiteAsyncConnectionSecure>().RunTaskInTransactionAsync(async (SQLiteConnection newTransaction) =>
            {
                foreach (var guid in clientIds)
                {                    
                    await this.DeleteWithChildrenAsync(guid, isDeleted, newTransaction);
                }
            });
        }
        else
        {
            foreach (var guid in clientIds)
            {
                await this.DeleteWithChildrenAsync(guid, isDeleted, transaction);
            }
        }
    }
}
