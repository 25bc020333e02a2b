/*
 * Code-behind for a XAML-compiled content view; its constructor only loads the markup.
 */
using Lanrobex.App.Models;
using Lanrobex.App.ViewModels.Common;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Syncfusion.Maui.Popup;

namespace Lanrobex.App.Views.Dogs.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditDogView : ContentView
{
    public EditDogView()
    {
        // Generated from the paired XAML; skipping it leaves the view empty.
        InitializeComponent();
    }
}
