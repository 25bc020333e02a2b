/*
 * Lets the user edit the start and end hours of the planning day, which are kept in
 * Services.Preference.PlanningPreferences, and clear the organisation's appointments that have no
 * reservation. InitializeAsync copies the stored hours into the properties. SaveCommand checks
 * that start is before end, writes the hours back, announces the change through
 * WeakReferenceMessenger and then pops the page. ClearPlanningCommand needs a connection and the
 * user's confirmation before it calls the delete service, and it reports the outcome in a dialog.
 * Exceptions from either command go to ExceptionService.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Planning.List
{
    public class PlanningConfigurationViewModel : ViewModelBase
    {
        #region Properties

        private double startHour;
        /// <summary>
        /// The setter raises HoursText even when SetProperty reports no change, because HoursText
        /// is computed and has no backing field of its own.
        /// </summary>
        public double StartHour
        {
            get => startHour;
            set
            {
                SetProperty(ref startHour, value);
                OnPropertyChanged(nameof(HoursText));
            }
        }

        private double endHour;
        public double EndHour
        {
            get => endHour;
            set
            {
                SetProperty(ref endHour, value);
                OnPropertyChanged(nameof(HoursText));
            }
        }

        /// <summary>
        /// Both hours use the N2 format in TextHelper.PlainHourCulture, so they always show two
        /// decimals; for example, 17.5 shows as 17 followed by the separator and 50.
        /// </summary>
        public string HoursText => string.Format(Resources_Strings.PlanningConfiguration_HoursTextFormat, StartHour.ToString("N2", Helpers.TextHelper.PlainHourCulture), EndHour.ToString("N2", Helpers.TextHelper.PlainHourCulture));

        #endregion

        public PlanningConfigurationViewModel() : base()
        {
        }

        /// <summary>
        /// Assigning through the properties rather than the fields makes HoursText refresh as well.
        /// </summary>
        public Task InitializeAsync()
        {
            IsBusy = true;

            try
            {
                StartHour = Services.Preference.PlanningPreferences.StartHour;
                EndHour = Services.Preference.PlanningPreferences.EndHour;
                return Task.CompletedTask;
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        /// <summary>
        /// If validation fails, the snackbar shows the reason and the page stays open. The hours
        /// are saved and the page is popped only when validation passes.
        /// </summary>
        public ICommand SaveCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                string errorMessage;

                if (!ValidateAll(out errorMessage))
                {
                    DialogService.ShowSnackBar(errorMessage);
                    return;
                }

                // Save modifications
                await SaveAsync();

                // Go back
                await 
                NavigationService.PopAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand ClearPlanningCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Stops before the confirmation dialog when there is no connection, since the
                // delete is an online call.
                if (!await AssertOnlineAsync())
                {
                    return;
                }

                // Only the OK choice goes on to delete; cancelling does nothing.
                if (await DialogService.ShowModalOkCancelAsync(
                     Resources_Strings.PlanningConfiguration_ClearPlanningConfirmTitle,
                     Resources_Strings.PlanningConfiguration_ClearPlanningConfirmText,
                     null,
                     null,
                     Resources_Strings.PlanningConfiguration_ClearPlanningConfirmButtonText) == OKCancelEnum.OK)
                {
                    IsBusy = true;

                    try
                    {
                        var account = await AccountService.GetSavedAccountEntityAsync();
                        // The request is scoped to the OrganisationId of the account saved on the
                        // device.
                        var result = await ReservationService.DeleteAllAppointmentsWithoutReservationOnlineAsync(new
                        Application.Requests.Reservation.DeleteAllAppointmentsWithoutReservationRequest(account.OrganisationId));

                        if (result.Succeeded)
                        {
                            await DialogService.ShowModalOkAsync(
                                Resources_Strings.Generic_Completed,
                                Resources_Strings.PlanningConfiguration_ClearPlanningCompletedMessage
                                , null
                                , null
                                , ResourceHelper.GetImageSource("undraw_clean_up_re_504g.png"));
                            return;
                        }
                        // When the result did not succeed, the dialog shows the service's own
                        // result.Message.
                        await DialogService.ShowModalOkAsync(
                                Resources_Strings.Appointment_Error_DeleteAllAppointmentsWithoutReservation,
                                result.Message,
                                null,
                                null,
                                ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                        return;

                    }
                    finally
                    {
                        // This inner finally resets IsBusy before the outer catch runs, so an
                        // exception from the service does not leave the page busy.
                        IsBusy = false;
                    }
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// Start must be strictly earlier than end: 8 and 8 is rejected, as is 18 with 9. On
        /// success, errorMessage is null.
        /// </summary>
        private bool ValidateAll(out string errorMessage)
        {
            // Validate planning hours
            if (StartHour >= EndHour)
            {
                errorMessage = Resources_Strings.PlanningConfiguration_ErrorHours;
                return false;
            }

            errorMessage = null;
            return true;
        }

        private Task SaveAsync()
        {
            IsBusy = true;

            try
            {
                Services.Preference.PlanningPreferences.StartHour = StartHour;
                Services.Preference.PlanningPreferences.EndHour = EndHour;
                // The preferences are written before the message is sent, so any receiver that
                // reads them on the message sees the new hours.
                WeakReferenceMessenger.Default.Send(new Base.MessageKeys.PlanningConfigurationChanged());

                DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
                return Task.CompletedTask;
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
