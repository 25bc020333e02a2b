/*
 * A XAML content view for one note list item, with a bindable flag for showing the date and a
 * typed view of its binding context.
 */
using Lanrobex.App.ViewModels.Notes.List;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;

namespace Lanrobex.App.Views.Notes.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _NoteItemView : ContentView
{
    /// <summary>
    /// Defaults to false and binds one way, from the source to this view.
    /// </summary>
    public static readonly BindableProperty ShowDateProperty =
        BindableProperty.Create(nameof(ShowDate), typeof(bool), typeof(_NoteItemView), false, BindingMode.OneWay);
    
    public bool ShowDate
    {
        get => (bool)GetValue(ShowDateProperty);
        set => SetValue(ShowDateProperty, value);
    }
    
    /// <summary>
    /// Null whenever the binding context is unset or of another type, so callers must check before
    /// use.
    /// </summary>
    public NoteItemViewModel? ViewModel => BindingContext as NoteItemViewModel;
    
    public _NoteItemView()
    {
        InitializeComponent();
    }
}
