/*
 * Hosts the dog list and passes events from its DogsViewModel out to the page that uses it,
 * through bindable command properties. When a binding context is set, it subscribes to four
 * messenger messages keyed by the view model's MessageToken. Scroll requests move collectionView.
 * Selection changes, item clicks and selection-mode changes each run the matching command the page
 * bound. Each registration is preceded by an unregister for the same message type and token.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Syncfusion.Maui.ListView;
using System.Windows.Input;
using Lanrobex.App.Helpers;

namespace Lanrobex.App.Views.Dogs.List;

public partial class DogsView : ContentView
{
	/// <summary>
	/// These command properties are bindable so a page can supply its own handlers. They are only
	/// read when a message arrives, so whatever command is bound at that moment is the one
	/// CommandHelper.Execute receives.
	/// </summary>
	public static readonly BindableProperty DogClickedCommandProperty = BindableProperty.Create(nameof(DogClickedCommand), typeof(ICommand), typeof(DogsView));
	public static readonly BindableProperty SelectedDogsChangedCommandProperty =  BindableProperty.Create(nameof(SelectedDogsChangedCommand), typeof(ICommand), typeof(DogsView));
    public static readonly BindableProperty DogLongPressCommandProperty = BindableProperty.Create(nameof(DogLongPressCommand), typeof(ICommand), typeof(DogsView));
    /// <summary>
    /// ShowCount defaults to false and is not read anywhere in this code-behind.
    /// </summary>
    public static readonly BindableProperty ShowCountProperty = BindableProperty.Create(nameof(ShowCount), typeof(bool), typeof(DogsView), false);
    public static readonly BindableProperty SelectionModeChangedProperty =  BindableProperty.Create(nameof(SelectionModeChanged), typeof(ICommand), typeof(DogsView));

    public ICommand DogClickedCommand
	{
		get => (ICommand)GetValue(DogClickedCommandProperty);
		set => SetValue(DogClickedCommandProperty, value);
	}
	public ICommand SelectedDogsChangedCommand
	{
		get => (ICommand)GetValue(SelectedDogsChangedCommandProperty);
		set => SetValue(SelectedDogsChangedCommandProperty, value);
	}
    public ICommand DogLongPressCommand
    {
        get => (ICommand)GetValue(DogLongPressCommandProperty);
        set => SetValue(DogLongPressCommandProperty, value);
    }
    public bool ShowCount
    {
        get => (bool) GetValue(ShowCountProperty);
        set => SetValue(ShowCountProperty, value); 
    }
    public ICommand SelectionModeChanged
    {
        get => (ICommand)GetValue(SelectionModeChangedProperty);
        set => SetValue(SelectionModeChangedProperty, value);
    }

    /// <summary>
    /// This is null whenever the binding context is not a DogsViewModel.
    /// </summary>
    public DogsViewModel ViewModel => BindingContext as DogsViewModel;

    public DogsView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Any non-null context is expected to be a DogsViewModel, because every registration below
        // dereferences ViewModel.MessageToken.
        if (BindingContext != null)
        {
            // WeakReferenceMessenger throws if one recipient registers twice for the same message
            // type and token, and the binding context can change more than once.
            WeakReferenceMessenger.Default.Unregister<ScrollToDogItemMessage, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<ScrollToDogItemMessage, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var dogItem = message.Value;
                // The list scrolls, with animation, so the item from the message ends up centred.
                collectionView.ScrollTo(dogItem, ScrollToPosition.Center, true);
            });

            WeakReferenceMessenger.Default.Unregister<SelectionChanged, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<SelectionChanged, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                // The command receives ViewModel.SelectedDogs as read at delivery time, not any
                // value carried by the message.
                CommandHelper.Execute(SelectedDogsChangedCommand, ViewModel.SelectedDogs);
            });

            WeakReferenceMessenger.Default.Unregister<DogItemClicked, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<DogItemClicked, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var item = message.Value;
                // The clicked item from the message is handed unchanged to DogClickedCommand.
                CommandHelper.Execute(DogClickedCommand, item);
            });

            WeakReferenceMessenger.Default.Unregister<SelectionModeChanged, MessageToken>(this, ViewModel.MessageToken);
            WeakReferenceMessenger.Default.Register<SelectionModeChanged, MessageToken>(this, ViewModel.MessageToken, (r, message) =>
            {
                var mode = message.Value;
                // The new selection mode is forwarded as the command parameter.
                CommandHelper.Execute(SelectionModeChanged, mode);
            });
        }
    }
}
