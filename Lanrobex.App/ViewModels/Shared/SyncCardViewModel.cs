/*
 * Backs a card that shows the app's synchronization status and lets the user trigger a sync or
 * inspect a sync error. A stored SyncState snapshot drives the title, message and colours through
 * a switch on its enum, and assigning that snapshot raises change notifications for every derived
 * property so bindings refresh together. The snapshot is refreshed whenever a
 * SyncStateChangedMessage arrives, by re-reading SyncService.SyncState. HasBadge, LastSyncMessage
 * and IsSyncing read the service's state directly instead of the snapshot. One command runs a
 * server sync behind a connectivity check and the IsBusy flag, and the other pops up the stored
 * error text.
 */
using Lanrobex.App.Services;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Syncfusion.Maui.Core;
using System.Windows.Input;



namespace Lanrobex.App.ViewModels.Shared
{
    public class SyncCardViewModel : ViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Snapshot that every switch-based property reads. It is written only through CurrentState
        /// so the dependent notifications fire.
        /// </summary>
        private SyncState currentState;

        #endregion

        #region Properties

        public SyncState CurrentState
        {
            get { return currentState; }
            set 
            {
                // The notifications below are raised whether or not SetProperty saw a change,
                // because each listed property is computed on read and has no backing field of its
                // own.
                SetProperty(ref currentState, value);
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(Message));
                OnPropertyChanged(nameof(LastSyncMessage));
                OnPropertyChanged(nameof(TextColor));
                OnPropertyChanged(nameof(BackgroundColor));
                OnPropertyChanged(nameof(IsSyncing));
                OnPropertyChanged(nameof(BadgeColor));
                OnPropertyChanged(nameof(HasBadge));
            }
        }

        public Microsoft.Maui.Graphics.Color TextColor
        {
            get
            {
                // Synchronizing and NoPendingChanges share the normal text colour. Only the two
                // problem states get a distinct colour.
                switch (CurrentState.SyncStateEnum)
                {
                    case SyncStateEnum.Synchronizing:
                        return App.CurrentApp.GetColorFromRessource("TextColor");

                    case SyncStateEnum.NoPendingChanges:
                        return App.CurrentApp.GetColorFromRessource("TextColor");

                    case SyncStateEnum.HasPendingChanges:
                        return App.CurrentApp.GetColorFromRessource("WarningColor");

                    case SyncStateEnum.Error:
                        return App.CurrentApp.GetColorFromRessource("ErrorColor");

                    default:
                        // Any enum value not handled here fails loudly on read. A new
                        // SyncStateEnum member must be added to every switch in this class.
                        throw new NotImplementedException($"Unknown SyncStateEnum '{CurrentState.SyncStateEnum}'");
                }
            }
        }

        public Microsoft.Maui.Graphics.Color BackgroundColor
        {
            get
            {
                // MultiplyAlpha scales the resource colour's own alpha rather than replacing it.
                // For example, an opaque warning background (alpha 1.0) ends up at 0.59, and a
                // light grey with alpha 0.5 would end up at 0.06.
                var alpha = 0.12f;
                Microsoft.Maui.Graphics.Color color;

                switch (CurrentState.SyncStateEnum)
                {
                    case SyncStateEnum.Synchronizing:
                        alpha = 0.12f;
                        color = App.CurrentApp.GetColorFromRessource("LightGrayColor");
                        break;

                    case SyncStateEnum.NoPendingChanges:
                        alpha = 0.12f;
                        color = App.CurrentApp.GetColorFromRessource("LightGrayColor");
                        break;

                    case SyncStateEnum.HasPendingChanges:
                        alpha = 0.59f;
                        color = App.CurrentApp.GetColorFromRessource("WarningBackgroundColor");
                        break;

                    case SyncStateEnum.Error:
                        alpha = 0.59f;
                        color = App.CurrentApp.GetColorFromRessource("ErrorBackgroundColor");
                        break;

                    default:
                        throw new NotImplementedException($"Unknown SyncStateEnum '{CurrentState.SyncStateEnum}'");
                }

                return color.MultiplyAlpha(alpha);
            }
        }

        public Microsoft.Maui.Controls.Brush BadgeColor
        {
            get
            {
                Microsoft.Maui.Graphics.Color color;

                // Non-problem states get a transparent brush, so the badge area stays invisible
                // even if HasBadge were ignored by the view.
                switch (CurrentState.SyncStateEnum)
                {
                    case SyncStateEnum.Synchronizing:
                        color = App.CurrentApp.GetColorFromRessource("TransparentColor");
                        break;

                    case SyncStateEnum.NoPendingChanges:
                        color = App.CurrentApp.GetColorFromRessource("TransparentColor");
                        break;

                    case SyncStateEnum.HasPendingChanges:
                        color = App.CurrentApp.GetColorFromRessource("CautionColor");
                        break;

                    case SyncStateEnum.Error:
                        color = App.CurrentApp.GetColorFromRessource("DangerColor");
                        break;

                    default:
                        throw new NotImplementedException($"Unknown SyncStateEnum '{CurrentState.SyncStateEnum}'");
                }

                return new Microsoft.Maui.Controls.SolidColorBrush(color);
            }
        }

        public bool HasBadge
        {
            get
            {
                // Reads the service's live state, not CurrentState. It is still refreshed with the
                // others because the CurrentState setter raises its notification.
                return SyncService.SyncState.SyncStateEnum == SyncStateEnum.Error ||
                       SyncService.SyncState.SyncStateEnum == SyncStateEnum.HasPendingChanges;
            }
        }

        public string Title
        {
            get
            {
                switch (CurrentState.SyncStateEnum)
                {
                    case SyncStateEnum.Synchronizing:
                        return Resources_Strings.SyncCard_Synchronizing_Title;

                    case SyncStateEnum.NoPendingChanges:
                        return Resources_Strings.SyncCard_NoPendingChanges_Title;

                    case SyncStateEnum.HasPendingChanges:
                        return Resources_Strings.SyncCard_HasPendingChanges_Title;

                    case SyncStateEnum.Error:
                        return Resources_Strings.SyncCard_Error_Title;

                    default:
                        throw new NotImplementedException($"Unknown SyncStateEnum '{CurrentState.SyncStateEnum}'");
                }
            }
        }

        public string Message
        {
            get
            {
                switch (CurrentState.SyncStateEnum)
                {
                    case SyncStateEnum.Synchronizing:
                        return Resources_Strings.SyncCard_Synchronizing_Message;

                    case SyncStateEnum.NoPendingChanges:
                        return Resources_Strings.SyncCard_NoPendingChanges_Message;

                    case SyncStateEnum.HasPendingChanges:
                        return Resources_Strings.SyncCard_HasPendingChanges_Message;

                    case SyncStateEnum.Error:
                        return Resources_Strings.SyncCard_Error_Message;

                    default:
                        throw new NotImplementedException($"Unknown SyncStateEnum '{CurrentState.SyncStateEnum}'");
                }
            }
        }

        public string LastSyncMessage
        {
            get
            {
                // Picks the error or last-sync format depending on the live state. The date goes
                // in as the format's argument, with a null formatted date becoming an empty
                // string.
                return string.Format(
                    SyncService.SyncState.SyncStateEnum == SyncStateEnum.Error ? 
                        Resources_Strings.FlyoutFooter_ErrorSyncMessageFormat : 
                        Resources_Strings.FlyoutFooter_LastSyncMessageFormat, 
                    SyncService.SyncState.Date.ToDateTimeString() ?? string.Empty);
            }
        }

        public bool IsSyncing
        {
            get
            {
                // Also true while this card's own SynchronizeCommand holds IsBusy, so a spinner
                // can show before the service reports Synchronizing.
                return SyncService.SyncState.SyncStateEnum == SyncStateEnum.Synchronizing || IsBusy;
            }
        }

        #endregion

        #region Constructors

        public SyncCardViewModel()
        {
            // Seeds the snapshot from the service so the card renders a valid state before any
            // message arrives.
            this.CurrentState = SyncService.SyncState;

            // Listen to the message to update local state
            WeakReferenceMessenger.Default.Register<SyncStateChangedMessage>(this, async (sender, message) =>
            {
                await this.SetStateAsync(SyncService.SyncState);
            });

            // Listen to IsBusy changes to update IsSyncing as well
            this.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(IsBusy))
                {
                    OnPropertyChanged(nameof(IsSyncing));
                }
            };
        }
        
        /// <summary>
        /// Assigns synchronously and returns a completed task so it fits the async message handler.
        /// </summary>
        private Task SetStateAsync(SyncState syncState)
        {
            this.CurrentState = syncState;

            return Task.CompletedTask;
        }

        #endregion

        #region Commands

        /// <summary>
        /// The expression body builds a new command object on every read of the property.
        /// </summary>
        public ICommand SynchronizeCommand => new AsyncRelayCommand(async () =>
        {
            // Set before the connectivity check so IsSyncing turns true immediately. The finally
            // block clears it on every exit path, including the early return when offline.
            this.IsBusy = true;
            try
            {
                // When the device is offline, AssertOnlineAsync is given the title and text to
                // show, and the sync is skipped.
                if (!await base.AssertOnlineAsync(Resources_Strings.Error_NoConnectivityTitle, Resources_Strings.Error_NoConnectivity))
                    return;

                // The card's state changes through the SyncStateChangedMessage handler, not from
                // this call's result.
                await SyncService.SyncWithServerAsync();
            }
            catch (Exception exc)
            {
                // Any exception from the check or the sync is routed to the shared exception
                // service instead of escaping the command.
                await base.ExceptionService.HandleExceptionAsync(exc);
            }
            finally
            {
                this.IsBusy = false;
            }
        });

        public ICommand ShowErrorCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Does nothing outside the Error state, so tapping the card in other states is
                // harmless.
                if (this.CurrentState.SyncStateEnum == SyncStateEnum.Error)
                {
                    // Shows the error text stored on the snapshot. OnExceptionActionEnum.Nothing
                    // is passed as the popup's action.
                    await base.DialogService.ShowPopupErrorAsync(Resources_Strings.Sync_ErrorTitle, this.CurrentState.ErrorMessage, OnExceptionActionEnum.Nothing);
                }
            }
            catch (Exception exc)
            {
                await base.ExceptionService.HandleExceptionAsync(exc);
            }
        });

        #endregion
    }
}
