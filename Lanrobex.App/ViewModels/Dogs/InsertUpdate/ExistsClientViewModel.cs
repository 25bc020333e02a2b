/*
 * Offers a choice between a new client and an existing one. Each command sets ClientExists first
 * and then sends an OnExistsClientSelected message on the default WeakReferenceMessenger under
 * this view model's MessageToken. Because of that order, the new value is already in place when
 * recipients of that token handle the message.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Dogs.InsertUpdate;

public class ExistsClientViewModel : ViewModelBase
{
    #region Properties

    private bool clientExists;
    public bool ClientExists
    {
        get => clientExists;
        set => SetProperty(ref clientExists, value);
    }

    #endregion

    public ExistsClientViewModel()
    {
    }

    #region Commands

    public ICommand NewClientCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ClientExists = false;
            // The message is built with its parameterless constructor and carries no data of its
            // own.
            WeakReferenceMessenger.Default.Send<OnExistsClientSelected, MessageToken>(MessageToken);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand ExistingClientCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ClientExists = true;
            // Same message and token as NewClientCommand; only the ClientExists value differs.
            WeakReferenceMessenger.Default.Send<OnExistsClientSelected, MessageToken>(MessageToken);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    #endregion
}
