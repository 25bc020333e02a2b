/*
 * Forwards SelectedClientChanged messages sent under the bound view model's token to the bindable
 * SelectedClientChangedCommand, with the message's client as the parameter.
 */
using System.Windows.Input;
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Clients.List;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.Views.Clients.List;

public partial class SelectClientView : ContentView
{
    public SelectClientView()
    {
        InitializeComponent();


    }

    /// <summary>
    /// Null when the binding context is not a SelectClientViewModel.
    /// </summary>
    public SelectClientViewModel? ViewModel => BindingContext as SelectClientViewModel;

    public ICommand SelectedClientChangedCommand
    {
        get => (ICommand)GetValue(SelectedClientChangedCommandProperty);
        set => SetValue(SelectedClientChangedCommandProperty, value);
    }

    public static readonly BindableProperty SelectedClientChangedCommandProperty =
        BindableProperty.Create(nameof(SelectedClientChangedCommand), typeof(ICommand), typeof(SelectClientView), null, BindingMode.TwoWay);

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (BindingContext is not null)
        {
            // Dropping any earlier registration first stops a repeated binding-context change from
            // registering this view twice for the same token, which the messenger would reject.
            WeakReferenceMessenger.Default.Unregister<SelectedClientChanged, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<SelectedClientChanged, MessageToken>(this, ViewModel.MessageToken, (sender, message) =>
            {
                var selectedClient = message.Value;

                CommandHelper.Execute(SelectedClientChangedCommand, selectedClient);
            });
        }
    }
}
