/*
 * Loads and shows a ranking of clients from DashboardService for a period that starts at a
 * selectable date and ends today. The start date comes from a fixed list of six presets, and the
 * third one (three weeks back) is the default. InitializeAsync stores the organisation and rank
 * limit, may replace the start item, loads once, and then reloads whenever ChartDataChanged
 * arrives under MessageToken. Choosing a new start date in a popup reloads the chart directly,
 * while returning from a client page with changes broadcasts ChartDataChanged.
 */
using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;
using Lanrobex.App.Views.Clients.Detail;
using Lanrobex.App.Views.Dashboard.FlopReservationChart;
using Lanrobex.App.Views.Shared.PopupSelectableDate;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Dashboard.FlopReservationChart;

public class FlopReservationChartViewModel : ViewModelBase
{
   private SelectableDateViewModel startDateItem;

   public SelectableDateViewModel StartDateItem { get => startDateItem; 
      // StartDateLabel is derived from this item, so it is re-announced on every assignment.
      set 
      {
         SetProperty(ref startDateItem, value);
         OnPropertyChanged(nameof(StartDateLabel));
      }
   }

   /// <summary>
   /// Assumes the selected item always carries a date; each preset in GetStartDateItems supplies
   /// one.
   /// </summary>
   public string StartDateLabel => string.Format(Resources_Strings.Generic_SinceDateFormat, StartDateItem.ValidatableDate.Value!.Value.ToDateString());
   
   private Guid organisationId;
   private int maxRankCount;

   private ObservableCollection<FlopReservationData> ranking = new();
   public ObservableCollection<FlopReservationData> Ranking
   {
      get => ranking;
      set => SetProperty(ref ranking, value);
   }

   public FlopReservationChartViewModel()
   {
      // Index 2 is the three-week preset, e.g. today 22 March gives a start of 1 March.
      startDateItem = GetStartDateItems()[2];
   }

   /// <summary>
   /// Built fresh on each call so every preset is relative to today at that moment. The last entry
   /// starts at today and is the only one whose final argument is true.
   /// </summary>
   private static List<SelectableDateViewModel> GetStartDateItems()
   {
      DateTime today = DateTime.Today;

      return  new()
      {
         new(nameof(Resources_Strings.Generic_Since1Week), Resources_Strings.Generic_Since1Week, today.AddDays(-7), false),
         new(nameof(Resources_Strings.Generic_Since2Weeks), Resources_Strings.Generic_Since2Weeks, today.AddDays(-14), false),
         new(nameof(Resources_Strings.Generic_Since3Weeks), Resources_Strings.Generic_Since3Weeks, today.AddDays(-21), false),
         new(nameof(Resources_Strings.Generic_Since1Month), Resources_Strings.Generic_Since1Month, today.AddMonths(-1), false),
         new(nameof(Resources_Strings.Generic_Since2Months), Resources_Strings.Generic_Since2Months, today.AddMonths(-2), false),
         new(nameof(Resources_Strings.Generic_SinceADate), Resources_Strings.Generic_SinceADate, today, true)
      }; 
   }
   

   /// <summary>
   /// A rank limit of 0, the default, hides the view-more link through ShowViewMore.
   /// </summary>
   public async Task InitializeAsync(Guid organisationId, SelectableDateViewModel? startDateItem, int maxRankCount = 0)
   {
      this.organisationId = organisationId;
      this.maxRankCount = maxRankCount;

      if (startDateItem is not null)
      {
         StartDateItem = startDateItem;
      }
      
      await ReloadChartAsync();

      OnPropertyChanged(nameof(ShowViewMore));

      // Unregistering first lets InitializeAsync run again without the messenger throwing on a
      // duplicate registration.
      WeakReferenceMessenger.Default.Unregister<ChartDataChanged, MessageToken>(this, MessageToken);
      WeakReferenceMessenger.Default.Register<ChartDataChanged, MessageToken>(this, MessageToken, async (sender, message) =>
      {
          try
          {
             await ReloadChartAsync();
          }
          catch (Exception exception)
          {
             await ExceptionService.HandleExceptionAsync(exception);
          }
      });
   }

   public ICommand FlopReservationClickedCommand => new AsyncRelayCommand<FlopReservationData>(async flopReservation =>
   {
      try
      {
         ClientPage clientPage = new ClientPage(flopReservation.ClientId);
         
         // Any result other than Unchanged triggers a reload of every chart listening on the
         // token.
         if (await NavigationService.PushWithResultAsync<ContentActionEnum>(clientPage) is not ContentActionEnum.Unchanged)
         {
            WeakReferenceMessenger.Default.Send(new ChartDataChanged(), MessageToken);
         }
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   public ICommand ViewMoreCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         // Passes only the organisation and the start item, so the detail page uses its own rank
         // limit.
         FlopReservationChartPage flopReservationChartPage = new(organisationId, StartDateItem);
         await NavigationService.PushAsync(flopReservationChartPage);
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   public ICommand EditStartDateCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         // A fresh list is used so the popup's preset dates are recomputed for today.
         List<SelectableDateViewModel> startDateItems = GetStartDateItems();
         // Matched by Id because the current item may be a different instance; First throws if no
         // preset has that Id, and the catch below handles it.
         SelectableDateViewModel selectedItem = startDateItems.First(item => item.Id == StartDateItem.Id);

         PopupSelectableDateViewModel viewModel = new(Resources_Strings.Dashboard_FlopReservation_PopupStartDateTitle, startDateItems, selectedItem);
         _PopupSelectableDate popup = new _PopupSelectableDate(viewModel);

         await NavigationService.PushPopupAsync(popup);

         // Waits until the popup closes; only OK applies the choice and reloads.
         if (await popup.PopupClosedTask is OKCancelEnum.OK)
         {
            StartDateItem = viewModel.SelectedItem;
            await ReloadChartAsync();
         }
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   public bool ShowViewMore => maxRankCount > 0;

   public bool HasData => Ranking.Any();

   private async Task ReloadChartAsync()
   {
      IsBusy = true;

      try
      {
         // The range ends today, so the ranking always covers the chosen start date through the
         // current day.
         FlopReservationChartData chartData = await DashboardService.CalculateFlopReservationChartAsync(new FlopReservationChartParameter(organisationId, StartDateItem.ValidatableDate.Value!.Value, DateTime.Today, maxRankCount));
         Ranking = new ObservableCollection<FlopReservationData>(chartData.Ranking);

         OnPropertyChanged(nameof(HasData));
      }
      finally
      {
         // Runs even on failure: the busy flag clears and IsInitialized is set while the exception
         // goes to the caller.
         IsBusy = false;
         IsInitialized = true;
      }
   }
}
