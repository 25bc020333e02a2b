/*
 * Reusable view whose layout comes from its paired XAML, loaded when constructed.
 */
using Lanrobex.App.ViewModels.Dogs.Detail;

namespace Lanrobex.App.Views.Dogs.Detail;

public partial class _ClientView : ContentView
{
    public _ClientView()
    {
        InitializeComponent();
    }
}
