/*
 * Shows one membership and lets the user suspend or resume it, delete it or edit it.
 * InitializeAsync loads the membership, its non-deleted and enabled activities with names looked
 * up from organisation data, the calculated status and then the online history. Suspend and delete
 * choose between two paths: a local change when the membership still has a pending insert, or an
 * online call that requires connectivity. Every command reads MembershipId, which InitializeAsync
 * sets. ContentActionResult records whether the membership was updated or deleted.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.Views.Memberships.InsertUpdate;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Mopups.Services;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.Application.Interfaces.Services;
using Lanrobex.App.Services.Membership;

namespace Lanrobex.App.ViewModels.Memberships.Detail;

public class MembershipDetailViewModel : ViewModelBase
{
	private MembershipStatusEnum membershipStatus;
	private bool isEnabled;
	private string name;
	private DateTime startDate;
	private DateTime? endDate;
	private bool isBusyHistory;
	private bool isOnline;

	public MembershipStatusEnum MembershipStatus
	{
		get => membershipStatus;
		set
		{
			// The derived flags IsSuspended, IsCompleted and IsSuspendedOrCompleted depend on this
			// value, so change notifications are raised for them as well.
			SetProperty(ref membershipStatus, value);
			OnPropertyChanged(nameof(IsSuspended));
			OnPropertyChanged(nameof(IsCompleted));
			OnPropertyChanged(nameof(IsSuspendedOrCompleted));
		}
	}

	public bool IsEnabled
	{
		get => isEnabled;
		set
		{
			SetProperty(ref isEnabled, value);
			OnPropertyChanged(nameof(IsSuspended));
			OnPropertyChanged(nameof(IsCompleted));
			OnPropertyChanged(nameof(IsSuspendedOrCompleted));
		}
	}

	/// <summary>
	/// Example: with IsEnabled false and a status that is not Completed, IsSuspended is true and so
	/// IsSuspendedOrCompleted is true.
	/// </summary>
	public bool IsSuspended => !IsEnabled;
	public bool IsCompleted => MembershipStatus == MembershipStatusEnum.Completed;
	public bool IsSuspendedOrCompleted => IsSuspended || IsCompleted;
	public Guid MembershipId { get; set; }

	public string Name
	{
		get => name;
		set => SetProperty(ref name, value);
	}

	public DateTime StartDate
	{
		get => startDate;
		set => SetProperty(ref startDate, value);
	}

	public DateTime? EndDate
	{
		get => endDate;
		set => SetProperty(ref endDate, value);
	}

	public ObservableCollection<MembershipActivityItemViewModel> MembershipActivities
	{
		get => membershipActivities;
		set => SetProperty(ref membershipActivities, value);
	}

	public ObservableCollection<MembershipHistoryItemViewModel> MembershipHistories
	{
		get => membershipHistories;
		set => SetProperty(ref membershipHistories, value);
	}

	public bool IsBusyHistory
	{
		get => isBusyHistory;
		set => SetProperty(ref isBusyHistory, value);
	}

	public bool IsOnline
	{
		get => isOnline;
		set => SetProperty(ref isOnline, value);
	}

	/// <summary>
	/// Starts as Unchanged. It becomes Updated after a successful suspend or resume, or after the
	/// edit page returns OK, and Deleted after a successful delete.
	/// </summary>
	public ContentActionEnum ContentActionResult { get; private set; } = ContentActionEnum.Unchanged;
	/// <summary>
	/// The collection properties replace these instances wholesale with new collections instead of
	/// changing their items.
	/// </summary>
	public ObservableCollection<MembershipActivityItemViewModel> membershipActivities = [];
	public ObservableCollection<MembershipHistoryItemViewModel> membershipHistories = [];

	public ICommand ReloadHistoryCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				try
				{
					// The history reload is skipped while one is already running.
					if (!IsBusyHistory)
					{
						InitializeHistoryAsync(MembershipId);
					}
				}
				catch (Exception ex)
				{
					await ExceptionService.HandleExceptionAsync(ex);
				}
			});
		}
	}

	public ICommand SuspendCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				try
				{
					// When the membership has a pending insert, the change is applied locally and
					// no connectivity check is made. Otherwise the online path runs only if
					// AssertOnlineAsync returns true.
					var shouldUpdateLocalData = await ShouldUpdateLocalDataAsync();
					if (!shouldUpdateLocalData && !await AssertOnlineAsync())
					{
						return;
					}

					// The dialog depends on the current state. An enabled membership gets the
					// suspend confirmation and a disabled one gets the resume confirmation.
					var okCancel = IsEnabled
						? await DialogService.ShowModalOkCancelAsync(
							title: Resources_Strings.MembershipDetail_ConfirmSuspendTitle,
							message: Resources_Strings.MembershipDetail_ConfirmSuspendMessage,
							okText: Resources_Strings.Generic_Suspend,
							cancelText: Resources_Strings.Generic_Cancel,
							imageSource: ResourceHelper.GetImageSource("suspend.png"),
							okStyleEnum: ButtonStyleEnum.Normal)
						: await DialogService.ShowModalOkCancelAsync(
							title: Resources_Strings.MembershipDetail_ConfirmSuspendCancelTitle,
							message: Resources_Strings.MembershipDetail_ConfirmSuspendCancelMessage,
							okText: Resources_Strings.Generic_SuspendCancel,
							cancelText: Resources_Strings.Generic_Cancel,
							imageSource: ResourceHelper.GetImageSource("resume.png"),
							okStyleEnum: ButtonStyleEnum.Normal);

					if (okCancel == OKCancelEnum.OK)
					{
						IsBusy = true;
						try
						{
							bool isSucceeded;

							if (shouldUpdateLocalData)
							{
								// The service receives the inverted flag. The IsEnabled property
								// itself is flipped only after success further down.
								isSucceeded = await MembershipService.UpdateIsEnabledAsync(MembershipId, !IsEnabled);
							}
							else
							{
								var updateResult = await MembershipService.UpdateIsEnabledOnlineAsync(MembershipId, !IsEnabled);
								// On the online path, history is reloaded right after the call,
								// before the result is checked, so it is refreshed whether or not
								// the update succeeded.
								await InitializeHistoryAsync(MembershipId);
								isSucceeded = updateResult.Succeeded;
							}

							if (!isSucceeded)
							{
								DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled);
								return;
							}

							// The status is recomputed by the service instead of being derived
							// from the toggled flag.
							MembershipStatus = (await MembershipService.CalculateMembershipStatusByMembershipAsync(MembershipId)).MembershipStatusEnum;
							ContentActionResult = ContentActionEnum.Updated;
							// Flipping IsEnabled last also raises notifications for the derived
							// suspension flags.
							IsEnabled = !IsEnabled;
						}
						finally
						{
							IsBusy = false;
						}
					}
				}
				catch (Exception ex)
				{
					await ExceptionService.HandleExceptionAsync(ex);
				}
			});
		}
	}

	public ICommand DeleteCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				try
				{
					var shouldUpdateLocalData = await ShouldUpdateLocalDataAsync();
					if (!shouldUpdateLocalData && !await AssertOnlineAsync())
					{
						return;
					}

					// Starts as success so that the local path skips the online check and goes
					// straight to the confirmation dialog.
					var canDeleteOnlineResult = ResultDto.Success();

					if (!shouldUpdateLocalData)
					{
						canDeleteOnlineResult = await MembershipService.CanDeleteOnlineAsync(MembershipId);
					}

					// When the online check refuses the delete, the message from that result is
					// shown and nothing is deleted.
					if (!canDeleteOnlineResult.Succeeded)
					{
						await DialogService.ShowModalOkAsync(
							title: Resources_Strings.Generic_DeleteForbidden,
							message: canDeleteOnlineResult.Message,
							okText: null,
							imageSource: ResourceHelper.GetImageSource("undraw_notify_re_65on.png"),
							okStyleEnum: ButtonStyleEnum.Normal);
						return;
					}

					if (await DialogService.ShowModalOkCancelAsync(
							title: Resources_Strings.Membership_ConfirmDeleteTitle,
							message: Resources_Strings.Membership_ConfirmDeleteMessage,
							okText: Resources_Strings.Generic_Delete,
							cancelText: Resources_Strings.Generic_Cancel,
							imageSource: ResourceHelper.GetImageSource("delete.png"),
							okStyleEnum: ButtonStyleEnum.Delete) == OKCancelEnum.OK)
					{
						IsBusy = true;
						try
						{
							bool isSucceeded;

							if (shouldUpdateLocalData)
							{
								isSucceeded = await MembershipService.DeleteWithChildrenAsync(MembershipId, true);
							}
							else
							{
								isSucceeded = (await MembershipService.DeleteOnlineAsync(MembershipId)).Succeeded;
							}

							if (!isSucceeded)
							{
								DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete);
								return;
							}

							// This is set before navigating back, so the value is already Deleted
							// when the page is popped.
							ContentActionResult = ContentActionEnum.Deleted;
							await NavigationService.PopAsync(animated: true);
						}
						finally
						{
							IsBusy = false;
						}
					}
				}
				catch (Exception ex)
				{
					await ExceptionService.HandleExceptionAsync(ex);
				}
			});
		}
	}

	public ICommand ModifyCommand
	{
		get
		{
			return new AsyncRelayCommand(async () =>
			{
				try
				{
					// The membership is loaded to supply its ClientId to the edit page, which
					// opens for this membership with no offer.
					var membership = await MembershipService.FindAsync(MembershipId);
					var editMembershipPage = new EditMembershipPage(
						new EditMembershipPageViewModel(
							clientId: membership.ClientId,
							membershipId: MembershipId, offerId: null));

					var actionResult = await NavigationService.PushWithResultAsync<OKCancelEnum>(
						editMembershipPage, true);

					// OK marks the membership as updated and reloads the full detail. Any other
					// result reloads only the history.
					if (actionResult == OKCancelEnum.OK)
					{
						ContentActionResult = ContentActionEnum.Updated;
						await InitializeAsync(MembershipId);
					}
					else
					{
						await InitializeHistoryAsync(MembershipId);
					}
				}
				catch (Exception ex)
				{
					await ExceptionService.HandleExceptionAsync(ex);
				}
			});
		}
	}

	/// <summary>
	/// There is no catch here: exceptions reach the caller and IsBusy is still reset in finally.
	/// Properties are assigned only after the membership and activity queries have returned.
	/// </summary>
	public async Task InitializeAsync(Guid membershipId)
	{
		IsBusy = true;

		try
		{
			var membership = await MembershipService.FindAsync(membershipId);
			var membershipActivities = await MembershipService.GetAllMembershipActivitiesAsync(new MembershipActivityFilter
			{
				MembershipId = membershipId,
				IncludeDeleted = false,
				IncludeDisabled = false
			});

			// The activity records for every membership activity are fetched in one call from the
			// collected ids.
			var activities = await OrganisationDataService.FindAllActivitiesAsync(
				membershipActivities.Select(membershipActivity => membershipActivity.ActivityId));

			MembershipId = membershipId;
			Name = membership.Name;
			StartDate = membership.StartDate;
			EndDate = membership.EndDate;
			IsEnabled = membership.IsEnabled;
			MembershipStatus = (await MembershipService.CalculateMembershipStatusByMembershipAsync(membershipId)).MembershipStatusEnum;

			// Each item takes its name from the matching activity, and First throws
			// InvalidOperationException if an id has no match. Items are then sorted by activity
			// name.
			MembershipActivities = new ObservableCollection<MembershipActivityItemViewModel>(
				membershipActivities
					.Select(membershipActivity => new MembershipActivityItemViewModel
					{
						ActivityName = activities.First(activity => activity.Id == membershipActivity.ActivityId).Name,
						MembershipActivityId = membershipActivity.Id,
						RemainingUnitCount = membershipActivity.RemainingUnitCount
					})
					.OrderBy(o => o.ActivityName));

			InitializeHistoryAsync(membershipId);
		}
		finally
		{
			IsBusy = false;
		}
	}

	private async Task InitializeHistoryAsync(Guid membershipId)
	{
		IsBusyHistory = true;

		try
		{
			// The connectivity result is stored in IsOnline and then used as the gate for loading.
			IsOnline = ConnectivityService.IsDeviceOnline();

			if (IsOnline)
			{
				var membership = await MembershipService.FindAsync(membershipId);
				// The collection is replaced only when the device is online and the membership has
				// no pending insert. Otherwise the existing history stays as it is.
				if (!membership.HasPendingInsert)
				{
					var memberships = await BuildMembershipHistoriesOnlineAsync(membershipId);
					MembershipHistories = new ObservableCollection<MembershipHistoryItemViewModel>(memberships);
				}
			}
		}
		finally
		{
			IsBusyHistory = false;
		}
	}

	/// <summary>Uses the Web API to retrieve any online membership histories. If the call fails => the list is empty.</summary>
	public static async Task<List<MembershipHistoryItemViewModel>> BuildMembershipHistoriesOnlineAsync(Guid membershipId)
	{
		// The method is static, so services are resolved from IoC instead of coming from the base
		// class. A null response yields an empty list.
		var dateTimeService = IoC.Resolve<IDateTimeService>();
		var membershipHistoryDetailsResponse = await IoC.Resolve<IMembershipService>().GetAllMembershipHistoryDetailsOnlineAsync(membershipId);

		if (membershipHistoryDetailsResponse == null)
		{
			return [];
		}

		var membershipHistories = new List<MembershipHistoryItemViewModel>();

		// Entries are ordered newest first, and each date is converted to the local time zone.
		foreach (var item in membershipHistoryDetailsResponse.MembershipHistoryDetails.OrderByDescending(o => o.MembershipHistory.Date))
		{
			membershipHistories.Add(new MembershipHistoryItemViewModel
			{
				MembershipHistoryId = item.MembershipHistory.Id,
				Date = dateTimeService.ConvertToDateTime(item.MembershipHistory.Date, TimeZoneInfo.Local),
				Message = item.MembershipHistory.Message,
				ChangesDescriptions = item.ChangesDescriptions
			});
		}

		return membershipHistories;
	}

	private async Task<bool> ShouldUpdateLocalDataAsync()
	{
		// Suspend and delete take the local path when this flag is true and the online path when
		// it is false.
		var membership = await MembershipService.FindAsync(MembershipId);
		return membership.HasPendingInsert;
	}
}
