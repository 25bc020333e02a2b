/*
 * Constructs the content view by loading its layout from the XAML markup compiled at build time.
 */
using Lanrobex.App.Utils;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditClientView : ContentView
{
    #region methods
    public EditClientView()
    {
        // Named elements from the markup stay null until this call builds them, so it must come
        // first.
        InitializeComponent();
    }
    #endregion
}
