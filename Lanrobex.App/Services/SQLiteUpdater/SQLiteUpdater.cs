using SQLite;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;

namespace Lanrobex.App.Services.SQLiteUpdater
{
    /// <summary>
    /// Keeps the local database schema up to date: creates the tables of every entity on a new database,
    /// adds the missing tables and columns to an older one, and records the schema version (PRAGMA user_version).
    /// </summary>
    public class SQLiteUpdater : ISQLiteUpdater
    {
        // Version of the schema of this app: increase it with each change of an entity
        public const int LatestDatabaseVersion = 1;

        // Every table of the local database
        private static readonly Type[] EntityTypes =
        {
            // Technical
            typeof(SyncInfo), typeof(ConnectedUserInfo), typeof(UserSettings),

            // Account
            typeof(AccountEntity), typeof(OrganisationEntity), typeof(UserEntity), typeof(SubscriptionLanrobexEntity),

            // Configuration
            typeof(ServerAppConfigurationEntity), typeof(OrganisationFieldConfigurationEntity),

            // Client Dog
            typeof(ClientEntity), typeof(DogEntity), typeof(DogLevelEntity), typeof(NoteEntity),
            typeof(MembershipEntity), typeof(MembershipActivityEntity),

            // Organisation data
            typeof(ActivityEntity), typeof(LevelEntity), typeof(LocationEntity), typeof(PaymentModeEntity),
            typeof(OfferEntity), typeof(OfferActivityEntity), typeof(OrganisationImageEntity), typeof(ReservationConfigurationEntity),
            typeof(ClosureEntity), typeof(ClosureMessageEntity),

            // Reference data
            typeof(BreedEntity), typeof(DurationEntity), typeof(ClosureReasonEntity),

            // Reservation
            typeof(RecurringAppointmentEntity), typeof(RecurringAppointmentActivityEntity), typeof(RecurringAppointmentExceptionEntity),
            typeof(RecurringAppointmentLevelEntity), typeof(RecurringAppointmentPaymentModeEntity),
            typeof(RegularAppointmentEntity), typeof(RegularAppointmentActivityEntity), typeof(RegularAppointmentLevelEntity),
            typeof(RegularAppointmentPaymentModeEntity), typeof(ReservationEntity),
        };

        /// <summary>
        /// SQLite returns 0 for a file whose user_version was never set, such as a new database.
        /// </summary>
        public async Task<int> GetDatabaseUserVersionAsync(ISQLiteAsyncConnectionSecure connection)
        {
            return await connection.ExecuteScalarAsync<int>("PRAGMA user_version");
        }

        /// <summary>
        /// Example: a new file reads version 0, which is below 1, so every table is created and the
        /// version becomes 1. At version 1 the schema step is skipped. A higher version is never
        /// lowered; it is returned as it stands. The seeding below runs on every call either way.
        /// </summary>
        public async Task<int> UpgradeDatabaseToLatestAsync(ISQLiteAsyncConnectionSecure connection)
        {
            int currentVersion = await GetDatabaseUserVersionAsync(connection);

            if (currentVersion < LatestDatabaseVersion)
            {
                // Creates the missing tables and adds the missing columns of the existing ones
                await connection.CreateTablesAsync(CreateFlags.None, EntityTypes);

                // Written only after CreateTablesAsync succeeded, so a failed creation is tried
                // again at the next start.
                await connection.ExecuteAsync($"PRAGMA user_version = {LatestDatabaseVersion}");
                currentVersion = LatestDatabaseVersion;
            }

            // Runs on every start, not only after an upgrade, so a table left empty gets its
            // single row back. Both checks share one transaction.
            await connection.RunTaskInTransactionAsync(transaction =>
            {
                if (transaction.Table<SyncInfo>().Count() == 0)
                {
                    CreateSyncInfo(transaction);
                }
                // The user settings are a singleton read from the login on (nothing enabled, nothing shown yet)
                if (transaction.Table<UserSettings>().Count() == 0)
                {
                    transaction.Insert(new UserSettings { Id = Guid.NewGuid() });
                }
                return Task.CompletedTask;
            });

            return currentVersion;
        }

        /// <summary>
        /// Creates the sync information of an empty database: nothing synchronised yet (the next sync loads everything).
        /// </summary>
        public void CreateSyncInfo(SQLiteConnection sqliteConnection)
        {
            // Reads user_version through the given connection, so inside a transaction it sees the
            // version already written. Every new row gets a new Guid, so one call adds one more
            // row.
            sqliteConnection.Insert(new SyncInfo
            {
                Id = Guid.NewGuid(),
                MaxRowVersion = null,
                LastLocalDataBaseVersion = sqliteConnection.ExecuteScalar<int>("PRAGMA user_version"),
                LastSyncDate = DateTime.MinValue,
            });
        }
    }
}
