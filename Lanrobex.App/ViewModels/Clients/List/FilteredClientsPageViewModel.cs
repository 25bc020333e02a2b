/*
 * Shows a titled client list narrowed by a ClientFilter, with multi-selection on top. A long press
 * switches the list to multiple selection. The toolbar commands select all, clear the selection,
 * or open a message editor for the selected clients. A selection that ends up empty runs the
 * list's clear command. ClientClickedCommand records in Result whether opening a client reported
 * any change, and once Changed it stays Changed.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Shared.Messaging;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.List;

public class FilteredClientsPageViewModel : ViewModelBase
{
    #region Methods

    public FilteredClientsPageViewModel()
    {
        ClientsViewModel = new();
    }

    /// <summary>
    /// The title is set before loading, so it is already shown while the clients load.
    /// IsInitialized is set in finally, so it becomes true even if loading the filtered clients
    /// throws.
    /// </summary>
    public async Task InitializeAsync(string title, ClientFilter filter)
    {
        try
        {
            Title = title;

            await ClientsViewModel.InitializeAsync(filter);
        }
        finally
        {
            IsInitialized = true;
        }
    }

    #endregion

    #region Binding

    #region Main

    private ClientsViewModel clientsViewModel = null!;
    public ClientsViewModel ClientsViewModel
    {
        get => clientsViewModel;
        set => SetProperty(ref clientsViewModel, value);
    }

    private string title = null!;
    public string Title
    {
        get => title;
        set => SetProperty(ref title, value);
    }

    private bool isSecondaryToolbarPopupOpen;
    public bool IsSecondaryToolbarPopupOpen
    {
        get => isSecondaryToolbarPopupOpen;
        set => SetProperty(ref isSecondaryToolbarPopupOpen, value);
    }

    #endregion

    #region Commands

    /// <summary>
    /// Starts Unchanged and this class only ever moves it to Changed, so one changed client is
    /// enough for the whole page to report a change.
    /// </summary>
    public ChangedEnum Result { get; set; } = ChangedEnum.Unchanged;

    /// <summary>
    /// Multiple selection is switched on and the pressed item is marked selected in one step, so
    /// the pressed client is the first item of the new selection.
    /// </summary>
    public ICommand ClientLongPressCommand
    {
        get => new AsyncRelayCommand<ClientItemViewModel>(clientItemViewModel =>
        {
            ClientsViewModel.SelectionMode = SelectionMode.Multiple;

            clientItemViewModel.IsSelected = true;

            return Task.CompletedTask;
        });
    }

    public ICommand SelectedClientsChangedCommand
    {
        get => new AsyncRelayCommand<IList<ClientItemViewModel>>(async selectedClients =>
        {
            try
            {
                // The check runs 200 ms after the event, so it sees the selection as it stands
                // then, not as it was when the event fired. An empty selection, for example after
                // deselecting the last client, runs the list's own clear command.
                await Task.Delay(200);

                if (!selectedClients.Any())
                {
                    ClientsViewModel.ClearSelectionCommand.Execute(null);
                    return;
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand ClientClickedCommand
    {
        get => new AsyncRelayCommand<ClientItemViewModel>(async clientItemViewModel =>
        {
            try
            {
                ContentActionEnum? contentAction = await ClientsViewModel.TryOpenClientPageAsync(clientItemViewModel);

                // Null means nothing was opened and Unchanged means nothing changed; any other
                // action marks the page as changed.
                if (contentAction != null && contentAction != ContentActionEnum.Unchanged)
                    Result = ChangedEnum.Changed;
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand ClearSelectionCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                ClientsViewModel.ClearSelectionCommand.Execute(null);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand SelectAllCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsSecondaryToolbarPopupOpen = false;

                ClientsViewModel.SelectAllCommand.Execute(null);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }

    public ICommand SendMessageToSelectionCommand
    {
        get => new AsyncRelayCommand(async () =>
        {
            // IsBusy is raised before the try and cleared in finally, so it drops back even when
            // building the page or navigating throws.
            IsBusy = true;

            try
            {
                IsSecondaryToolbarPopupOpen = false;

                // Only the client ids are handed to the message page, not the list items.
                var clientIds = ClientsViewModel.SelectedClients.Select(clientItem => clientItem.Id);

                var page = new EditMessagePage(clientIds);
                await NavigationService.PushAsync(page);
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
    }

    #endregion

    #endregion
}
