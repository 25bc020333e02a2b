/*
 * Loads and shows the memberships that are close to running out. It keeps two thresholds,
 * remaining units (default 3) and remaining days (default 30), and asks DashboardService for a
 * chart series and a detail list, which it exposes as observable collections. InitializeAsync must
 * run before anything else: it stores the organisation and detail limit, may override the
 * thresholds, loads once, and then listens for ChartDataChanged under MessageToken so that later
 * broadcasts reload the chart. Editing a threshold through a numeric popup reloads the chart
 * directly. Returning from a client page with changes broadcasts ChartDataChanged to every
 * recipient registered for that token, including this one.
 */
using Lanrobex.App.DatabaseEntities.Dashboard;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Detail;
using Lanrobex.App.Views.Dashboard.ExpiringMembershipChart;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;

public class ExpiringMembershipChartViewModel : ViewModelBase
{
   private ObservableCollection<StringNumberPoint> serieExpiringMemberships = new();
   public ObservableCollection<StringNumberPoint> SerieExpiringMemberships
   {
      get => serieExpiringMemberships;
      set => SetProperty(ref serieExpiringMemberships, value);
   }

   private ObservableCollection<ExpiringMembershipEntity> details = new();
   public ObservableCollection<ExpiringMembershipEntity> Details
   {
      get => details;
      set => SetProperty(ref details, value);
   }

   /// <summary>
   /// Computed from Details, so replacing Details does not announce it; ReloadChartAsync raises its
   /// change after each load.
   /// </summary>
   public bool HasData => Details.Any();

   private int maxRemainingUnitCount = 3;
   public int MaxRemainingUnitCount
   {
      get => maxRemainingUnitCount;
      set => SetProperty(ref maxRemainingUnitCount, value);
   }

   private int maxRemainingDayCount = 30;
   public int MaxRemainingDayCount
   {
      get => maxRemainingDayCount;
      set => SetProperty(ref maxRemainingDayCount, value);
   }

   public ICommand EditMaxRemainingUnitCountCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         PopupOkCancelWithControlsViewModel viewModel = PopupOkCancelWithControlsViewModel.BuildWithInput(null, null, null, null,
            Resources_Strings.Dashboard_ExpiringMembership_CountPlaceholder, MaxRemainingUnitCount.ToString(), false, Keyboard.Numeric,
            Resources_Strings.Generic_OK, ButtonStyleEnum.Normal, (vm) =>
            {
               // Accepts only whole numbers of zero or more, so "5" passes while "-1" or "abc"
               // fails with the invalid-value message.
               return int.TryParse(vm.Input.Value, out int value) && value >= 0 ? ResultDto.Success() : ResultDto.Fail(Resources_DataAnnotationValidation.Validation_InvalidValue, 1);
            });

         // Cancel or any other non-OK result leaves the threshold and chart untouched.
         if (await DialogService.ShowModalOkCancelWithControlsAsync(viewModel) is not OKCancelEnum.OK)
         {
            return;
         }

         // int.Parse relies on the validator above having accepted the text before OK could close
         // the popup.
         MaxRemainingUnitCount = int.Parse(viewModel.Input.Value!);
         await ReloadChartAsync();
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   public ICommand EditMaxRemainingDayCountCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         // Same flow as the unit threshold, but the value sets how many days ahead the query
         // window reaches.
         PopupOkCancelWithControlsViewModel viewModel = PopupOkCancelWithControlsViewModel.BuildWithInput(null, null, null, null,
            Resources_Strings.Dashboard_ExpiringMembership_CountPlaceholder, MaxRemainingDayCount.ToString(), false, Keyboard.Numeric,
            Resources_Strings.Generic_OK, ButtonStyleEnum.Normal, (vm) =>
            {
               return int.TryParse(vm.Input.Value, out int value) && value >= 0 ? ResultDto.Success() : ResultDto.Fail(Resources_DataAnnotationValidation.Validation_InvalidValue, 1);
            });

         if (await DialogService.ShowModalOkCancelWithControlsAsync(viewModel) is not OKCancelEnum.OK)
         {
            return;
         }

         MaxRemainingDayCount = int.Parse(viewModel.Input.Value!);
         await ReloadChartAsync();
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   public ICommand ExpiredMembershipClickedCommand => new AsyncRelayCommand<ExpiringMembershipEntity>(async expiredMembership =>
   {
      try
      {
         ClientPage clientPage = new ClientPage(expiredMembership.ClientId);
         
         // Any result other than Unchanged means the client may have changed, so every chart
         // listening on the token is told to reload.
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
         // The detail page gets the current thresholds so it shows the same window, but it does
         // not get the detail limit.
         ExpiringMembershipChartPage expiringMembershipChartPage = new(organisationId, MaxRemainingUnitCount, MaxRemainingDayCount);
         await NavigationService.PushAsync(expiringMembershipChartPage);
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   /// <summary>
   /// Backed by a plain field, so InitializeAsync raises its change by hand; a detail limit of 0
   /// hides the link.
   /// </summary>
   public bool ShowViewMore => maxDetailCount > 0;

   private Guid organisationId;
   private int maxDetailCount;

   public ExpiringMembershipChartViewModel()
   {
   }

   public async Task InitializeAsync(Guid organisationId, int maxDetailCount, int? maxRemainingUnitCount = null, int? maxRemainingDayCount = null)
   {
      this.organisationId = organisationId;
      this.maxDetailCount = maxDetailCount;

      if (maxRemainingUnitCount.HasValue)
      {
         MaxRemainingUnitCount = maxRemainingUnitCount.Value;
      }
      
      if (maxRemainingDayCount.HasValue)
      {
         MaxRemainingDayCount = maxRemainingDayCount.Value;
      }

      await ReloadChartAsync();
      
      OnPropertyChanged(nameof(ShowViewMore));

      // Unregistering first lets InitializeAsync run more than once, because
      // WeakReferenceMessenger throws when the same recipient registers twice for the same message
      // type and token.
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

   private async Task ReloadChartAsync()
   {
      IsBusy = true;

      try
      {
         // Window runs from today up to today plus MaxRemainingDayCount, e.g. with the default 30
         // and today 1 March it ends 31 March.
         ExpiringMembershipChartData chartData = await DashboardService.CalculateExpiringMembershipChartAsync(new ExpiringMembershipChartParameter(
            organisationId, MaxRemainingUnitCount, DateTime.Today, DateTime.Today.AddDays(MaxRemainingDayCount), maxDetailCount));

         SerieExpiringMemberships = new ObservableCollection<StringNumberPoint>(chartData.Serie);
         Details = new ObservableCollection<ExpiringMembershipEntity>(chartData.Details);

         OnPropertyChanged(nameof(HasData));
      }
      finally
      {
         // Runs even when the service throws: the busy flag clears and IsInitialized is set while
         // the exception reaches the caller's handler.
         IsBusy = false;
         IsInitialized = true;
      }
   }
}
