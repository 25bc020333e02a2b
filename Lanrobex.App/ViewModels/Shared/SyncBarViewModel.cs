/*
 * Backs the sync bar. It mirrors SyncService.SyncState and derives visibility, title and message
 * from it, and it offers sync, hide and show-error commands. Updates arrive as
 * SyncStateChangedMessage, whose handler reads the service's current state rather than the message
 * payload. Setting CurrentState raises change notifications for every derived property, and a
 * static Current gives one shared instance.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// View model of the SyncBar: shows the sync state when the user should know it (syncing, pending changes,
/// sync delay limit approaching, error).
/// </summary>
public class SyncBarViewModel : ViewModelBase
{
    /// <summary>
    /// The first instance created, whether through Current or through the constructor.
    /// </summary>
    private static SyncBarViewModel current;

    public static SyncBarViewModel Current => current ??= new SyncBarViewModel();

    private SyncState currentState;
    private bool isHidden;

    public SyncBarViewModel()
    {
        // The first instance made by either route becomes Current; later instances leave it
        // unchanged.
        current ??= this;
        currentState = SyncService.SyncState;

        // Registered weakly, with this instance as recipient. Every state change clears isHidden,
        // so a bar the user hid appears again on the next change.
        WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(this, (sender, message) =>
        {
            isHidden = false;
            CurrentState = SyncService.SyncState;
        });
    }

    public SyncState CurrentState
    {
        get => currentState;
        set
        {
            SetProperty(ref currentState, value);
            // IsVisible, Title and StatusMessage are computed from CurrentState, so each is
            // re-announced after every assignment.
            OnPropertyChanged(nameof(IsVisible));
            OnPropertyChanged(nameof(Title));
            OnPropertyChanged(nameof(StatusMessage));
        }
    }

    /// <summary>
    /// Only ValidAndApproachingLimit turns this on; Expired does not.
    /// </summary>
    private bool IsApproachingLimit => CurrentState?.SyncDelayLimitEnum == SyncDelayLimitEnum.ValidAndApproachingLimit;

    /// <summary>
    /// A NoPendingChanges state shows the bar only when the limit is approaching. Any other
    /// non-null state shows it unless the user hid it.
    /// </summary>
    public bool IsVisible => !isHidden && CurrentState != null &&
                             (CurrentState.SyncStateEnum != SyncStateEnum.NoPendingChanges || IsApproachingLimit);

    /// <summary>
    /// Null means there is nothing to show: no state, or no pending changes within the limit.
    /// </summary>
    public string Title => CurrentState?.SyncStateEnum switch
    {
        SyncStateEnum.Synchronizing => Resources_Strings.SyncBar_Synchronizing_Title,
        SyncStateEnum.Error => Resources_Strings.SyncBar_Error_Title,
        SyncStateEnum.HasPendingChanges => IsApproachingLimit ? Resources_Strings.SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Title : Resources_Strings.SyncBar_HasPendingChanges_SyncValid_Title,
        SyncStateEnum.NoPendingChanges => IsApproachingLimit ? Resources_Strings.SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Title : null,
        _ => null
    };

    public string StatusMessage => CurrentState?.SyncStateEnum switch
    {
        SyncStateEnum.Synchronizing => Resources_Strings.SyncBar_Synchronizing_Message,
        SyncStateEnum.Error => Resources_Strings.SyncBar_Error_Message,
        SyncStateEnum.HasPendingChanges => IsApproachingLimit ? Resources_Strings.SyncBar_HasPendingChanges_SyncValidAndApproachingLimit_Message : Resources_Strings.SyncBar_HasPendingChanges_SyncValid_Message,
        SyncStateEnum.NoPendingChanges => IsApproachingLimit ? Resources_Strings.SyncBar_NoPendingChanges_SyncValidAndApproachingLimit_Message : null,
        _ => null
    };

    /// <summary>
    /// A new command is created on every read of the property. SyncWithServerAsync reports its own
    /// failures through the sync state, so its ResultDto is not read here.
    /// </summary>
    public ICommand SyncCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            if (!await AssertOnlineAsync())
                return;

            await SyncService.SyncWithServerAsync();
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

    public ICommand HideCommand => new RelayCommand(() =>
    {
        // Hidden only until the next state message resets isHidden.
        isHidden = true;
        OnPropertyChanged(nameof(IsVisible));
    });

    public ICommand ShowErrorCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Outside the Error state the command does nothing.
            if (CurrentState?.SyncStateEnum == SyncStateEnum.Error)
            {
                await DialogService.ShowPopupErrorAsync(Resources_Strings.Sync_ErrorTitle, CurrentState.ErrorMessage, OnExceptionActionEnum.Nothing);
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
}
