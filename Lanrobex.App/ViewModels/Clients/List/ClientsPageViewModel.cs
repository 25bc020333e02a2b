/*
 * Drives the client list screen by wrapping a ClientsViewModel, which holds the list and its
 * selection, and exposing the commands the page binds to: refresh, long-press multi-select,
 * opening a client, the create menu, and bulk archive, delete, select-all and messaging. Each
 * command property is expression-bodied, so every read builds a new AsyncRelayCommand. Bulk
 * actions read ClientsViewModel.SelectedClients, call ClientService, then clear the selection and
 * reload through InitializeAsync. Most commands pass exceptions to ExceptionService instead of
 * letting them escape, and the bulk ones hold IsBusy while they run.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.App.Views.Shared.Messaging;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.List;

public partial class ClientsPageViewModel : ViewModelBase
{
    #region Attributes
    /// <summary>
    /// Backing fields for the bindable properties below; each setter goes through SetProperty so
    /// the view is notified when a value changes.
    /// </summary>
    private ClientsViewModel clientsViewModel;
    private bool isClientMenuVisible;
    private bool isSecondaryToolbarPopupOpen;
    private bool isRefreshing;
    #endregion

    #region Properties
    /// <summary>
    /// Assigned in the constructor, so the page's commands can dereference it without a null check.
    /// </summary>
    public ClientsViewModel ClientsViewModel
    {
        get => clientsViewModel;
        set => SetProperty(ref clientsViewModel, value);
    }

    public bool IsClientMenuVisible
    {
        get => isClientMenuVisible;
        set => SetProperty(ref isClientMenuVisible, value);
    }

    public bool IsSecondaryToolbarPopupOpen
    {
        get => isSecondaryToolbarPopupOpen;
        set => SetProperty(ref isSecondaryToolbarPopupOpen, value);
    }

    public bool IsRefreshing
    {
        get => isRefreshing;
        set => SetProperty(ref isRefreshing, value);
    }

    /// <summary>
    /// The second lambda is the can-execute predicate: refreshing is allowed only while the list is
    /// not in a selection mode.
    /// </summary>
    public ICommand RefreshCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            IsRefreshing = true;
            IsRefreshing = false;
            await ClientsViewModel.ExecuteRefreshCommandAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    }, () => ClientsViewModel.SelectionMode == Microsoft.Maui.Controls.SelectionMode.None);

    /// <summary>
    /// A long press switches the list to multi-select and marks the pressed item, so it becomes the
    /// first entry of the selection.
    /// </summary>
    public ICommand ClientLongPressCommand => new AsyncRelayCommand<ClientItemViewModel>((clientItemViewModel) =>
    {
        ClientsViewModel.SelectionMode = Microsoft.Maui.Controls.SelectionMode.Multiple;
        clientItemViewModel.IsSelected = true;
        return Task.CompletedTask;
    });

    public ICommand SelectedClientsChangedCommand => new AsyncRelayCommand<IList<ClientItemViewModel>>(async (selectedClients) =>
    {
        try
        {
            // The client item is clicked rapidly when out of multi-select, causing SelectedItems to contain 2 entries.
            await Task.Delay(200);

            // An empty selection clears the selection state through ClientsViewModel rather than
            // leaving the list in multi-select with nothing chosen.
            if (!selectedClients.Any())
            {
                CommandHelper.Execute(ClientsViewModel.ClearSelectionCommand);
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ClientClickedCommand => new AsyncRelayCommand<ClientItemViewModel>(async (clientItemViewModel) =>
    {
        try
        {
            // Whether the page opens is decided by ClientsViewModel; this command only catches and
            // reports failures.
            await ClientsViewModel.TryOpenClientPageAsync(clientItemViewModel);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// The visibility flag is raised before the try so the finally below always lowers it, whether
    /// the popup closes normally or throws.
    /// </summary>
    public ICommand ShowClientMenuCommand => new AsyncRelayCommand(async () =>
    {
        IsClientMenuVisible = true;

        try
        {
            MenuCreatePopupPage popupPage = new MenuCreatePopupPage(ClientsViewModel.CreateClientCommand, ClientsViewModel.ImportCommand);
            await NavigationService.PushPopupAsync(popupPage);
            // Awaiting the popup's closed task keeps this command running, and IsClientMenuVisible
            // true, until the user dismisses the menu.
            await popupPage.PopupClosedTask;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsClientMenuVisible = false;
        }
    });

    public ICommand ClearSelectionCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            CommandHelper.Execute(ClientsViewModel.ClearSelectionCommand);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ArchiveSelectionCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            IsSecondaryToolbarPopupOpen = false;

            await ArchiveSelectionAsync(true);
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

    private async Task ArchiveSelectionAsync(bool askConfirmation)
    {
        // Confirmation text counts every selected client, but only enabled ones are sent for
        // update; with 3 selected of which 1 is already disabled, the title is formatted with 3
        // and 2 ids are updated.
        ReadOnlyCollection<ClientItemViewModel> selectedClients = ClientsViewModel.SelectedClients;

        List<ClientItemViewModel> clientsEnabled = selectedClients.Where(client => client.IsEnabled).ToList();

        // When nothing selected is still enabled there is nothing to archive, so an informational
        // dialog is shown and the selection is left unchanged.
        if (!clientsEnabled.Any())
        {
            await DialogService.ShowModalOkAsync(
                Resources_Strings.Clients_NoClientsToDisableTitle,
                Resources_Strings.Clients_NoClientsToDisableMessage,
                null,
                null,
                ResourceHelper.GetImageSource("undraw_notify_re_65on.png"),
                ButtonStyleEnum.Secondary);

            return;
        }

        // Defaults to OK so that a call with askConfirmation false goes straight to the update.
        OKCancelEnum okCancel = OKCancelEnum.OK;

        if (askConfirmation)
        {
            okCancel = await DialogService.ShowModalOkCancelAsync(
                selectedClients.Count > 1
                    ? string.Format(Resources_Strings.Clients_ConfirmDisableTitleFormat, selectedClients.Count)
                    : Resources_Strings.Client_ConfirmDisableTitle,
                selectedClients.Count > 1
                    ? Resources_Strings.Clients_ConfirmDisableMessage
                    : Resources_Strings.Client_ConfirmDisableMessage,
                null,
                null,
                Resources_Strings.Generic_Archive,
                Resources_Strings.Generic_Cancel,
                ResourceHelper.GetImageSource("archive.png"),
                ButtonStyleEnum.Secondary);
        }

        if (okCancel == OKCancelEnum.OK)
        {
            // The update disables the enabled clients; on failure a snack bar is shown and the
            // method returns early, keeping the selection as it was.
            if (!await ClientService.UpdateIsEnabledAsync(
                    clientsEnabled.Select(clientItem => clientItem.Id),
                    false, true))
            {
                DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled);
                return;
            }

            // After a successful update the selection is cleared and the whole list is reloaded so
            // archived clients show their new state.
            CommandHelper.Execute(ClientsViewModel.ClearSelectionCommand);
            await InitializeAsync();
        }
    }

    public ICommand DeleteSelectionCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            IsSecondaryToolbarPopupOpen = false;

            var selectedClients = ClientsViewModel.SelectedClients;

            // The dialog result is cast to a nullable enum; a dismissed dialog gives no button
            // value and falls to the default case, doing nothing.
            ArchiveDeleteEnum? archiveDelete = (ArchiveDeleteEnum?)await DialogService.ShowModalMultipleButtonsAsync(
                selectedClients.Count > 1
                    ? string.Format(Resources_Strings.Clients_ConfirmDeleteTitleFormat, selectedClients.Count)
                    : Resources_Strings.Client_ConfirmDeleteTitle,
                selectedClients.Count > 1
                    ? Resources_Strings.Clients_ConfirmDeleteMessage
                    : Resources_Strings.Client_ConfirmDeleteMessage,
                new List<PopupButtonViewModel>() {
                    new  PopupButtonViewModel(Resources_Strings.Generic_PreferToArchive, ArchiveDeleteEnum.Archive, ButtonStyleEnum.Secondary),
                    new  PopupButtonViewModel(Resources_Strings.Generic_DeleteAnyway, ArchiveDeleteEnum.Delete, ButtonStyleEnum.Delete)},
                ResourceHelper.GetImageSource("delete.png"), true);

            switch (archiveDelete)
            {
                case ArchiveDeleteEnum.Archive:
                    // Passing false skips the archive confirmation, since the user has already
                    // chosen to archive in this dialog.
                    await ArchiveSelectionAsync(false);
                    break;

                case ArchiveDeleteEnum.Delete:
                    // Unlike archiving, deletion sends every selected id, whether enabled or not.
                    await ClientService.DeleteAllWithChildrenAsync(
                        selectedClients.Select(clientItem => clientItem.Id),
                        true);

                    CommandHelper.Execute(ClientsViewModel.ClearSelectionCommand);
                    await InitializeAsync();
                    break;

                default:
                    break;
            }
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

    public ICommand SelectAllCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            IsSecondaryToolbarPopupOpen = false;

            // The toolbar popup is closed first so the menu does not stay open over the list after
            // the choice.
            CommandHelper.Execute(ClientsViewModel.SelectAllCommand);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand SendMessageToSelectionCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            IsSecondaryToolbarPopupOpen = false;

            // Only the selected ids are handed to the message editor, not the item view models.
            EditMessagePage editMessagePage = new(ClientsViewModel.SelectedClients.Select(clientItem => clientItem.Id));
            await NavigationService.PushAsync(editMessagePage);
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

    #region Constructor
    public ClientsPageViewModel()
    {
        ClientsViewModel = new ClientsViewModel();
    }
    #endregion

    #region Methods
    /// <summary>
    /// IsInitialized is set in the finally, so it becomes true even when loading throws; the
    /// exception still reaches the caller.
    /// </summary>
    public async Task InitializeAsync()
    {
        try
        {
            await ClientsViewModel.InitializeAsync();
        }
        finally
        {
            IsInitialized = true;
        }
    }
    #endregion
}
