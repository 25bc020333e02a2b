/*
 * Lets the user pick dates in the next 62 days and create one individual appointment per date,
 * each copying a regular appointment's name, location, color, client, dog and billing.
 * InitializeAsync must run first: it loads the regular appointment, reservation, client,
 * organisation and membership, derives cost and price texts and a cap on checkable dates, then
 * builds DateViewModel days grouped into WeekViewModel weeks and watches their IsChecked changes.
 * Each toggle re-applies the cap to every day. CreateCommand validates, confirms, builds a request
 * from the checked days and sends it; Result tells the caller whether creation succeeded.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Requests.Reservation;
using Lanrobex.Domain.Extensions;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.ViewModels.Shared.Time;
using Lanrobex.App.Views.Shared.Time;

namespace Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;

public class CreateMultipleIndividualAppointmentsViewModel : ViewModelBase
{
    #region Variables
    
    private ObservableCollection<WeekViewModel> weeks = new();
    private AvatarItemWithTextViewModel dog;
    private string clientFullName;
    private DateTime? membershipEndDate;
    private int? remainingUnitCount;
    private int costInUnit;
    private Guid? membershipActivityId;
    private decimal? price;
    private int? maxCheckableDatesCount;
    
    #endregion
    
    #region Properties

    /// <summary>
    /// This is the size of the date window. BuildWeeksAsync offers days 1 through 62 after today,
    /// so today itself is never offered.
    /// </summary>
    public static int NumberOfDays => 62;

    public Guid RegularAppointmentId;
    /// <summary>
    /// Result starts as Cancel and becomes OK only after the service reports success in
    /// CreateCommand, so a caller reading it after the page is popped can tell whether anything was
    /// created.
    /// </summary>
    public OKCancelEnum Result = OKCancelEnum.Cancel;
    
    public Guid ClientId { get; set; }

    public string IsoCurrencySymbol { get; set; }

    public AvatarItemWithTextViewModel Dog
    {
        get => dog;
        set => SetProperty(ref dog, value);
    }
    
    public string ClientFullName
    {
        get => clientFullName;
        set => SetProperty(ref clientFullName, value);
    }
    
    public DateTime? MembershipEndDate
    {
        get => membershipEndDate;
        set => SetProperty(ref membershipEndDate, value);
    }

    public int? RemainingUnitCount
    {
        get => remainingUnitCount;
        set
        {
            SetProperty(ref remainingUnitCount, value);
            // CostText is computed from RemainingUnitCount, CostInUnit and MembershipActivityId,
            // so each of their setters raises its change notification by hand.
            OnPropertyChanged(nameof(CostText));
        }
    }

    public int CostInUnit
    {
        get => costInUnit;
        set
        {
            SetProperty(ref costInUnit, value);
            OnPropertyChanged(nameof(CostText));
        }
    }

    public Guid? MembershipActivityId
    {
        get => membershipActivityId;
        set
        {
            SetProperty(ref membershipActivityId, value);
            OnPropertyChanged(nameof(CostText));
        }
    }
    
    public string CostText => GetCostText();

    public decimal? Price
    {
        get => price;
        set
        {
            SetProperty(ref price, value);
            // PriceText also depends on IsoCurrencySymbol, but only this setter refreshes it.
            OnPropertyChanged(nameof(PriceText));
        }
    }
    
    public string PriceText => GetPriceText();
    
    public ObservableCollection<WeekViewModel> Weeks
    {
        get => weeks;
        set => SetProperty(ref weeks, value);
    }
    
    /// <summary>
    /// The count is recomputed by scanning every day on each read. Nothing notifies it
    /// automatically, so InitializeAsync and Date_PropertyChanged raise its change notification
    /// explicitly.
    /// </summary>
    public int CheckedDatesCount => Weeks.SelectMany(week => week.Dates).Count(o => o.IsChecked);

    /// <summary>
    /// Null means there is no limit on how many days can be checked.
    /// </summary>
    public int? MaxCheckableDatesCount
    {
        get => maxCheckableDatesCount;
        set => SetProperty(ref maxCheckableDatesCount, value);
    }

    #endregion
    
    #region Commands
     
    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CreateCommand => new AsyncRelayCommand(async () =>
    {
        // IsBusy is reset in the finally block, so every early return below also clears it.
        IsBusy = true;
        try
        {
            // The only rule checked is that at least one day is selected.
            if (!ValidateAll(out string errorMessage))
            {
                DialogService.ShowSnackBar(errorMessage);
                return;
            }
            
            string message = GetConfirmMessage();
            int checkedDatesCount = CheckedDatesCount;
            // With more than one day, an extra warning string is appended after a blank line.
            if (checkedDatesCount > 1)
            {
                message += Environment.NewLine + Environment.NewLine + Resources_Strings.CreateMultipleIndividualAppointments_WarningIndependent;
            }
            
            // Tapping the background or pressing back counts as cancel. Any answer other than OK
            // stops here without creating anything.
            OKCancelEnum result = await DialogService.ShowModalOkCancelAsync(
                title: Resources_Strings.Generic_Confirm,
                message: message, 
                okText: Resources_Strings.Generic_Confirm,
                okStyleEnum: ButtonStyleEnum.Normal,
                cancelOnBackgroundOrBackButtonPressed: true);
            if (result != OKCancelEnum.OK)
            {
                return;
            }

            // The request is rebuilt from the stored regular appointment and reservation, not from
            // the display properties.
            CreateMultipleIndividualAppointmentsRequest request = await CreateRequestAsync();
            Application.Responses.ResultDto successDto = await ReservationService.CreateMultipleIndividualAppointmentsOnlineAsync(request);
            // On failure the page stays open and shows the service's message, and Result keeps its
            // previous value.
            if (!successDto.Succeeded)
            {
                await DialogService.ShowModalOkAsync(
                    title: Resources_Strings.Error_OperationFailed,
                    message: successDto.Message,
                    imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                    okStyleEnum: ButtonStyleEnum.Normal);
                return;
            }

            // Result is set before popping, so it already reads OK when the page is removed.
            Result = OKCancelEnum.OK;
            await NavigationService.PopAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });
    
    #endregion
    
    #region Private

    /// <summary>
    /// Chooses the confirmation text. With a membership activity and a unit balance, it shows the
    /// day count, the total units and the balance afterwards. With a membership but no balance, or
    /// with no price, it shows only the count. Otherwise it shows free or the total price. Example:
    /// 3 days at 2 units with 10 remaining gives 6 units and 4 left; 3 days at a price of 15 gives
    /// 45.
    /// </summary>
    private string GetConfirmMessage()
    {
        int selectedDatesCount = CheckedDatesCount;
        if (MembershipActivityId.HasValue)
        {
            if (RemainingUnitCount.HasValue)
            {
                int totalCostInUnit = selectedDatesCount * CostInUnit;
                int remainingUnitCountAfter = RemainingUnitCount.Value - totalCostInUnit;
                return string.Format(Resources_Strings.CreateMultipleIndividualAppointments_Confirm_CostInUnitFormat,
                    selectedDatesCount, totalCostInUnit, remainingUnitCountAfter);
            }
            return string.Format(Resources_Strings.CreateMultipleIndividualAppointments_Confirm_DefaultFormat,
                selectedDatesCount);
        }
        
        // The membership branch returns first, so the price is used only when there is no
        // membership activity.
        if (Price.HasValue)
        {
            if (Price.Value == 0m)
            {
                return string.Format(Resources_Strings.CreateMultipleIndividualAppointments_Confirm_FreeFormat,
                    selectedDatesCount);
            }
            else
            {
                decimal totalPrice = Price.Value * selectedDatesCount;
                return string.Format(Resources_Strings.CreateMultipleIndividualAppointments_Confirm_PaidFormat,
                    selectedDatesCount, totalPrice.ToPriceWithCurrencyString(IsoCurrencySymbol));
            }
        }
        return string.Format(Resources_Strings.CreateMultipleIndividualAppointments_Confirm_DefaultFormat,
            selectedDatesCount);
    }

    /// <summary>
    /// Loads everything the page shows and must finish before the commands are used. A missing
    /// regular appointment, reservation, client or organisation throws ArgumentException, which is
    /// not caught here and reaches the caller.
    /// </summary>
    public async Task InitializeAsync(Guid regularAppointmentId)
    {
        IsBusy = true;
        try
        {
            RegularAppointmentId = regularAppointmentId;
            
            var regularAppointment = await ReservationService.FindRegularAppointmentAsync(regularAppointmentId);
            if (regularAppointment == null)
                throw new ArgumentException("RegularAppointment does not exist", nameof(regularAppointmentId));

            var reservation = await ReservationService.GetIndividualReservationAsync(regularAppointmentId);
            if (reservation == null)
                throw new ArgumentException($"No reservation not found for Regular Individual Appointment with Id = '{regularAppointmentId}'");

            // Dog stays null when the reservation has no dog.
            Dog = reservation.DogId == null ? null : await DogService.ToAvatarItemsWithText(await DogService.FindAsync(reservation.DogId.Value));
            
            ClientId = reservation.ClientId;
            var client = await ClientService.FindAsync(reservation.ClientId);
            if (client == null)
                throw new ArgumentException($"No client found with Id='{reservation.ClientId}'");
            ClientFullName = DisplayHelper.GetFullName(client.FirstName, client.LastName);
            
            var organisation = await AccountService.GetSavedOrganisationEntityAsync(client.OrganisationId);
            if (organisation == null)
                throw new ArgumentException($"No organisation found with Id='{client.OrganisationId}'");
            
            // This is set before Price so that the PriceText notification raised by Price's setter
            // formats with this currency.
            IsoCurrencySymbol = organisation.IsoCurrencySymbol;
            
            CostInUnit = reservation.CostInUnit;
            
            MembershipActivityId = reservation.MembershipActivityId;
            // The activity and membership are looked up only when the reservation references one.
            // Otherwise both stay null, which also leaves MembershipEndDate and RemainingUnitCount
            // null.
            var membershipActivity = reservation.MembershipActivityId == null ? null : await MembershipService.FindMembershipActivityAsync(reservation.MembershipActivityId.Value);
            var membership = membershipActivity == null ? null : await MembershipService.FindAsync(membershipActivity.MembershipId);
            
            MembershipEndDate = membership?.EndDate;
            RemainingUnitCount = membershipActivity?.RemainingUnitCount;
            
            Price = reservation.Price;
            
            // The membership service derives the cap from the activity, the unit cost and the
            // balance; null means no limit.
            int? maxCheckableDatesCount = MembershipService.GetMaxAppointmentCount(
                membershipActivityId: reservation.MembershipActivityId, 
                costInUnit: reservation.CostInUnit,
                remainingUnitCount: membershipActivity?.RemainingUnitCount);
            MaxCheckableDatesCount = maxCheckableDatesCount;
            
            // Days after the membership end date come out marked expired; with no membership,
            // nothing expires.
            List<WeekViewModel> weeks = await BuildWeeksAsync(
                referenceStartDate: regularAppointment.StartDate,
                referenceDurationInMinutes: regularAppointment.DurationInMinutes,
                expirationDate: membership?.EndDate, 
                maxCheckableDatesCount: maxCheckableDatesCount);

            // Detaches the handler from the days currently in Weeks before replacing them, so the
            // old items stop calling Date_PropertyChanged. The later call attaches it only to the
            // new items.
            ListenToDatesIsCheckedChanged(listen: false);
            
            Weeks = new ObservableCollection<WeekViewModel>(weeks);
            
            ListenToDatesIsCheckedChanged(listen: true);
            
            // Replacing Weeks does not notify this computed count, so it is raised here.
            OnPropertyChanged(nameof(CheckedDatesCount));
        }
        finally
        {
            // This also runs when a lookup throws, so IsInitialized becomes true on failure as
            // well.
            IsBusy = false;
            IsInitialized = true;
        }
    }
    
    /// <summary>
    /// Completes synchronously. Every day reuses the reference appointment's time of day and
    /// duration; for example, a 09:30 start with 60 minutes gives 09:30 to 10:30 for each day.
    /// </summary>
    private async Task<List<WeekViewModel>> BuildWeeksAsync(DateTime referenceStartDate, int referenceDurationInMinutes, DateTime? expirationDate, int? maxCheckableDatesCount)
    {
        await Task.CompletedTask;
        var startTime = referenceStartDate.TimeOfDay;
        var endTime = startTime.Add(TimeSpan.FromMinutes(referenceDurationInMinutes));
        
        var dates = new List<DateViewModel>();
        var today = DateTime.Today;
        for (int i = 1; i <= NumberOfDays; i++)
        {
            DateTime date = today.AddDays(i);
            // A day is expired when the end date is earlier than that day's midnight, so a day
            // equal to the end date is not expired.
            bool isExpired = expirationDate.HasValue && expirationDate.Value < date;
            // The reference appointment's own day cannot be enabled. A cap of 0 makes every day
            // uncheckable from the start.
            var dateVm = new DateViewModel(date, startTime, endTime, 
                isExpired: isExpired, 
                isChecked: false,
                canBeEnabled: date != referenceStartDate.Date,
                canBeChecked: !maxCheckableDatesCount.HasValue || maxCheckableDatesCount.Value > 0); 
            dates.Add(dateVm);
        }
        
        var weeks = new List<WeekViewModel>();
        int currentWeek = DateTimeExtensions.GetIso8601WeekOfYear(DateTime.Now);
        // Days are grouped by ISO 8601 week number. GroupBy keeps keys in order of first
        // appearance, so weeks come out in date order.
        foreach (var group in dates.GroupBy(date => DateTimeExtensions.GetIso8601WeekOfYear(date.StartDate)))
        {
            // The label is derived from the group's week number together with the current week.
            string weekLabel = DateTimeExtensions.GetWeekLabel(group.Key, currentWeek);
            var weekVm = new WeekViewModel(group, weekLabel);
            weeks.Add(weekVm);
        }
        return weeks;
    }
    
    /// <summary>
    /// Re-reads the regular appointment and reservation by RegularAppointmentId, so InitializeAsync
    /// must have set it. It builds one individual request per checked day, in week order.
    /// </summary>
    private async Task<CreateMultipleIndividualAppointmentsRequest> CreateRequestAsync()
    {
        var regularAppointment = await ReservationService.FindRegularAppointmentAsync(RegularAppointmentId);
        if (regularAppointment == null)
            throw new ArgumentException("RegularAppointment does not exist", nameof(RegularAppointmentId));

        var reservation = await ReservationService.GetIndividualReservationAsync(RegularAppointmentId);
        if (reservation == null)
            throw new ArgumentException($"No reservation not found for Regular Individual Appointment with Id = '{RegularAppointmentId}'");

        var individualRequests = new List<CreateIndividualAppointmentRequest>();
        foreach (DateViewModel date in GetCheckedDates())
        {
            // StartDate holds the day at midnight, so adding the possibly edited StartTime gives
            // the full start.
            DateTime startDate = date.StartDate.Add(date.StartTime);
            // The duration uses this day's own times, which ModifyCommand may have changed; 09:30
            // to 10:45 gives 75.
            int durationInMinutes = Convert.ToInt32((date.EndTime - date.StartTime).TotalMinutes);
            individualRequests.Add( await ReservationService.GetCreateIndividualAppointmentRequestAsync(
                name: regularAppointment.Name, 
                startDate: startDate,
                durationInMinutes: durationInMinutes,
                locationId: regularAppointment.LocationId, 
                scheduleColorHex: regularAppointment.ScheduleColorHex, 
                clientId: reservation.ClientId,  
                dogId: reservation.DogId, 
                membershipActivityId: reservation.MembershipActivityId, 
                costInUnit: reservation.CostInUnit, 
                price: reservation.Price));
        }
        return new CreateMultipleIndividualAppointmentsRequest(individualRequests);
    }

    private void ListenToDatesIsCheckedChanged(bool listen)
    {
        foreach (WeekViewModel week in Weeks)
        {
            foreach (DateViewModel dateVm in week.Dates)
            {
                if (listen)
                {
                    dateVm.PropertyChanged += Date_PropertyChanged;
                }
                else
                {
                    dateVm.PropertyChanged -= Date_PropertyChanged;
                }
            }
        }
    }

    /// <summary>
    /// Once the checked count reaches the cap, every day gets CanBeChecked false; below the cap,
    /// all get true. Checked days stay enabled because IsEnabled also holds when IsChecked is true,
    /// so they can still be unchecked. Example: with a cap of 2, checking two disables the rest,
    /// and unchecking one re-enables them.
    /// </summary>
    private void Date_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(DateViewModel.IsChecked))
        {
            int checkedDatesCount = CheckedDatesCount;
            bool canBeChecked = !MaxCheckableDatesCount.HasValue || checkedDatesCount < MaxCheckableDatesCount.Value;
            Weeks.SelectMany(week => week.Dates).ForEach(dateViewModel =>
            {
                dateViewModel.CanBeChecked = canBeChecked;
            });
            OnPropertyChanged(nameof(CheckedDatesCount));
        }
    }
    
    private string GetCostText()
    {
        // Without a membership activity there is no unit cost to show, so null is returned.
        if (MembershipActivityId == null)
        {
            return null;
        }
        
        // For the balance suffix, the plural text is used above 1 and the singular for 1 or less;
        // an unlimited marker is used when there is no balance.
        string remainingUnitText = RemainingUnitCount.HasValue 
            ? string.Format(RemainingUnitCount.Value > 1 
                    ? Resources_Strings.CreateMultipleIndividualAppointments_RemainingUnit_Plural
                    : Resources_Strings.CreateMultipleIndividualAppointments_RemainingUnit_Singular, RemainingUnitCount.Value) 
            : $" ({Resources_Strings.Generic_Unlimited_M_Singular})";
        
        // The cost text is plural only above 1, so 1 and 0 both use the singular.
        return string.Format(CostInUnit > 1 
                ? Resources_Strings.CreateMultipleIndividualAppointments_UnitByCourse_Plural
                : Resources_Strings.CreateMultipleIndividualAppointments_UnitByCourse_Singular, CostInUnit) + remainingUnitText;
    }
    
    private string GetPriceText()
    {
        // Returns null when no price is set.
        return Price?.ToPriceWithCurrencyString(IsoCurrencySymbol);
    }
    
    private bool ValidateAll(out string errorMessage)
    {
        if (!GetCheckedDates().Any())
        {
            errorMessage = Resources_Strings.CreateMultipleIndividualAppointments_NoDateSelected;
            return false;
        }
        
        errorMessage = null;
        return true;
    }
    
    private IEnumerable<DateViewModel> GetCheckedDates()
    {
        // The result is lazy: each enumeration reads IsChecked on every day again.
        return Weeks.SelectMany(week => week.Dates.Where(date => date.IsChecked));
    }
    
    #endregion
}
