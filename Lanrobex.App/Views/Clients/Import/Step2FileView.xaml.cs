/*
 * Code-behind for a XAML content view that builds its markup when constructed and exposes its
 * binding context as a typed view model.
 */
using Lanrobex.App.ViewModels.Clients.Import;
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace Lanrobex.App.Views.Clients.Import;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Step2FileView : ContentView
{
    /// <summary>
    /// Yields null rather than throwing when BindingContext is unset or holds another type.
    /// </summary>
    public Step2FileViewModel ViewModel => BindingContext as Step2FileViewModel;

    public Step2FileView()
    {
        InitializeComponent();
    }
}
