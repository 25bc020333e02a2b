/*
 * Shows the clients of a ClientsViewModel in an SfListView and relays the view model's messages to
 * commands that the host page binds. The view model's messages travel over WeakReferenceMessenger
 * under its MessageToken. When the binding context is set, this view subscribes to four message
 * types under that token. For each message it either scrolls the list or executes the matching
 * bindable command through CommandHelper, passing the message value or the current selection. Only
 * messages sent with that same token reach this view.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using System.Windows.Input;
using Lanrobex.App.Helpers;
using Syncfusion.Maui.ListView;

namespace Lanrobex.App.Views.Clients.List;

/// <summary>
/// The list of the clients of a ClientsViewModel (as DogsView for the dogs).
/// </summary>
public class ClientsView : ContentView
{
    /// <summary>
    /// The host page sets these command properties, and the view executes each one when its
    /// matching message arrives.
    /// </summary>
    public static readonly BindableProperty ClientClickedCommandProperty = BindableProperty.Create(nameof(ClientClickedCommand), typeof(ICommand), typeof(ClientsView));
    public static readonly BindableProperty SelectedClientsChangedCommandProperty = BindableProperty.Create(nameof(SelectedClientsChangedCommand), typeof(ICommand), typeof(ClientsView));
    public static readonly BindableProperty ClientLongPressCommandProperty = BindableProperty.Create(nameof(ClientLongPressCommand), typeof(ICommand), typeof(ClientsView));
    public static readonly BindableProperty ShowCountProperty = BindableProperty.Create(nameof(ShowCount), typeof(bool), typeof(ClientsView), false);
    public static readonly BindableProperty SelectionModeChangedProperty = BindableProperty.Create(nameof(SelectionModeChanged), typeof(ICommand), typeof(ClientsView));

    public ICommand ClientClickedCommand
    {
        get => (ICommand)GetValue(ClientClickedCommandProperty);
        set => SetValue(ClientClickedCommandProperty, value);
    }
    public ICommand SelectedClientsChangedCommand
    {
        get => (ICommand)GetValue(SelectedClientsChangedCommandProperty);
        set => SetValue(SelectedClientsChangedCommandProperty, value);
    }
    public ICommand ClientLongPressCommand
    {
        get => (ICommand)GetValue(ClientLongPressCommandProperty);
        set => SetValue(ClientLongPressCommandProperty, value);
    }
    public bool ShowCount
    {
        get => (bool)GetValue(ShowCountProperty);
        set => SetValue(ShowCountProperty, value);
    }
    public ICommand SelectionModeChanged
    {
        get => (ICommand)GetValue(SelectionModeChangedProperty);
        set => SetValue(SelectionModeChangedProperty, value);
    }

    public ClientsViewModel ViewModel => BindingContext as ClientsViewModel;

    private readonly SfListView listView = new SfListView();

    public ClientsView()
    {
        // The list reads Clients from the inherited BindingContext, and each item is built as a
        // new ClientItemView.
        listView.SetBinding(SfListView.ItemsSourceProperty, new Binding(nameof(ClientsViewModel.Clients)));
        listView.ItemTemplate = new DataTemplate(typeof(ClientItemView));
        Content = listView;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (BindingContext != null)
        {
            // WeakReferenceMessenger throws if the same recipient registers twice for one message
            // type and token, so each registration is preceded by an Unregister. A repeated
            // binding context change with the same token therefore replaces the handler instead of
            // failing.
            WeakReferenceMessenger.Default.Unregister<ScrollToClientItemMessage, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<ScrollToClientItemMessage, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var clientItem = message.Value;
                // Scrolls the item carried by the message to the middle of the list, with
                // animation.
                listView.ScrollTo(clientItem, ScrollToPosition.Center, true);
            });

            WeakReferenceMessenger.Default.Unregister<SelectionChanged, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<SelectionChanged, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                // The message content is not used here; the command receives the view model's
                // SelectedClients as they are when the message arrives.
                CommandHelper.Execute(SelectedClientsChangedCommand, ViewModel.SelectedClients);
            });

            WeakReferenceMessenger.Default.Unregister<ClientItemClicked, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<ClientItemClicked, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var item = message.Value;
                CommandHelper.Execute(ClientClickedCommand, item);
            });

            WeakReferenceMessenger.Default.Unregister<SelectionModeChanged, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<SelectionModeChanged, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var mode = message.Value;
                CommandHelper.Execute(SelectionModeChanged, mode);
            });
        }
    }
}
