/*
 * Wraps the app's local SQLite database with startup initialization, a debug export by email and a
 * purge of its content. InitializeDBAsync hands the schema upgrade to the injected updater and
 * logs the start, then either the resulting version or the exception, which is rethrown.
 * ExportDatabaseForDebugAsync opens the platform email composer with the database file attached
 * and turns failures into snackbar messages and a false result. PurgeDBContentAsync empties the
 * listed tables on one transaction of the shared connection and then has the updater recreate sync
 * info on that same transaction.
 */
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Logger;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.SQLiteUpdater;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;

#nullable disable
namespace Lanrobex.App.Services.SQLite
{
    public class SQLiteService : ISQLiteService
    {
        private readonly ILoggerService loggerService;
        private readonly ISQLiteConnectionSecureConfiguration configuration;
        private readonly ISQLiteAsyncConnectionSecure connection;
        private readonly ISQLiteUpdater Updater;

        /// <summary>
        /// Dependencies are injected here, while the dialog service used on export failure is
        /// resolved from IoC only when an error occurs.
        /// </summary>
        public SQLiteService(ILoggerService loggerService, ISQLiteConnectionSecureConfiguration configuration, ISQLiteAsyncConnectionSecure connection, ISQLiteUpdater updater)
        {
            this.loggerService = loggerService;
            this.configuration = configuration;
            this.connection = connection;
            Updater = updater;
        }

        /// <summary>
        /// Returns the version reported by the updater after the upgrade; this is also the number
        /// written to the success log.
        /// </summary>
        public async Task<int> InitializeDBAsync()
        {
            try
            {
                await loggerService.DebugAsync("Start database initialization", CrashCategoryEnum.DATABASE);                //** This method create all field that are not presents and all tables that are not present
                int currentVersion = await Updater.UpgradeDatabaseToLatestAsync(connection);

                await loggerService.DebugAsync($"Database initialization completed with success (current version : {currentVersion})", CrashCategoryEnum.DATABASE);

                return currentVersion;
            }

            catch (Exception ex)
            {
                await loggerService.DebugAsync($"Plantage {ex}", CrashCategoryEnum.DATABASE);
                // A bare throw keeps the original stack trace, so the caller still sees the
                // failure after it has been logged.
                throw;
            }
        }

        #region Diagnostic

        /// <summary>
        /// For Debug Purpose - Send SQL database by email
        /// </summary>
        public async Task<bool> ExportDatabaseForDebugAsync()
        {
            try
            {
                // The attachment is the database file at the configured path, and the body stamps
                // the local time of the copy.
                var message = new EmailMessage
                {
                    To = new List<string> { "debug.support@company.example" },
                    Attachments =
                    {
                        new EmailAttachment(configuration.DbFilePath)
                    },
                    Body = $"Copy on date {DateTime.Now}",
                    Subject = "Soltetix DB"
                };

                // ComposeAsync opens the composer, so true means the message was prepared for the
                // user, not that it was sent.
                await Email.ComposeAsync(message);
                return true;

            }
            catch (FeatureNotSupportedException)
            {
                // Raised when the device offers no email support; the user gets the localized
                // resource message.
                IoC.Resolve<IDialogService>().ShowSnackBar(Resources_Strings.OpenUrl_EmailUnavailable);
                return false;
            }
            catch (Exception)
            {
                // Any other failure gets a fixed message instead of a localized resource, and the
                // exception itself is not logged.
                IoC.Resolve<IDialogService>().ShowSnackBar("Unable to prepare debug email");
                return false;
            }
        }

        #endregion 

        #region Delete

        /// <summary>
        /// Purge all content in DB
        /// </summary>
        public async Task PurgeDBContentAsync()
        {
            // Every delete and the sync info setup run on the transaction connection handed to
            // this lambda by RunTaskInTransactionAsync.
            await connection.RunTaskInTransactionAsync(async transaction =>
            {
                // Delete sync info in first, it's allow to resync database from cero
                transaction.DeleteAll<DatabaseEntities.SyncInfo>();

                // User Clinet Dog
                transaction.DeleteAll<DatabaseEntities.Dog.DogEntity>();
                transaction.DeleteAll<DatabaseEntities.Client.ClientEntity>();
                transaction.DeleteAll<DatabaseEntities.Account.UserEntity>();

                //Organisation
                transaction.DeleteAll<DatabaseEntities.OrganisationData.ActivityEntity>();
                transaction.DeleteAll<DatabaseEntities.ReferenceData.BreedEntity>();
                transaction.DeleteAll<DatabaseEntities.Client.ClientEntity>();
                transaction.DeleteAll<DatabaseEntities.Dog.DogLevelEntity>();
                transaction.DeleteAll<DatabaseEntities.Dog.DogEntity>();
                transaction.DeleteAll<DatabaseEntities.ReferenceData.DurationEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.LevelEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.LocationEntity>();
                transaction.DeleteAll<DatabaseEntities.Client.NoteEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.PaymentModeEntity>();

                //Membership
                transaction.DeleteAll<DatabaseEntities.Client.MembershipActivityEntity>();
                // Association rows linking memberships to activities are cleared ahead of the
                // membership table, the same order used for offers and appointments.
                transaction.DeleteAll<DatabaseEntities.Client.MembershipEntity>();

                //Offer
                transaction.DeleteAll<DatabaseEntities.OrganisationData.OfferActivityEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.OfferEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.OrganisationImageEntity>();

                // Reservation
                //Recurring
                transaction.DeleteAll<DatabaseEntities.Reservation.RecurringAppointmentActivityEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RecurringAppointmentExceptionEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RecurringAppointmentLevelEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RecurringAppointmentPaymentModeEntity>();
                // Recurring appointment activity, exception, level and payment-mode rows go before
                // the recurring appointment table itself.
                transaction.DeleteAll<DatabaseEntities.Reservation.RecurringAppointmentEntity>();

                //Regular
                transaction.DeleteAll<DatabaseEntities.Reservation.RegularAppointmentActivityEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RegularAppointmentLevelEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RegularAppointmentPaymentModeEntity>();
                transaction.DeleteAll<DatabaseEntities.Reservation.RegularAppointmentEntity>();

                //Reservation
                transaction.DeleteAll<DatabaseEntities.OrganisationData.ReservationConfigurationEntity>();
                // Reservation configuration is cleared just before the reservations.
                transaction.DeleteAll<DatabaseEntities.Reservation.ReservationEntity>();

                //Subscription
                transaction.DeleteAll<DatabaseEntities.Account.SubscriptionLanrobexEntity>();

                //Configuration
                transaction.DeleteAll<DatabaseEntities.Configuration.OrganisationFieldConfigurationEntity>();

                //Closure
                transaction.DeleteAll<DatabaseEntities.OrganisationData.ClosureMessageEntity>();
                transaction.DeleteAll<DatabaseEntities.OrganisationData.ClosureEntity>();
                transaction.DeleteAll<DatabaseEntities.ReferenceData.ClosureReasonEntity>();

                //Table recreate empty
                Updater.CreateSyncInfo(transaction);
                // CreateSyncInfo, called just above on the same transaction, sets up the sync info
                // table again after it was emptied first; awaiting the completed task only gives
                // the async lambda an await.
                await Task.CompletedTask;
            });

        }

        #endregion 
    }
}
