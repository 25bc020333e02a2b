/*
 * Code-behind for a compiled XAML view whose constructor only loads the content its markup
 * defines.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DogsEmptyFiltered
{
    public DogsEmptyFiltered()
    {
        InitializeComponent();
    }
}
