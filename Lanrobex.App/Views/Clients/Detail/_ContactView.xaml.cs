/*
 * Code-behind for a MAUI content view whose layout comes entirely from its XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Microsoft.Maui.Graphics;

using SkiaSharp.Views.Maui.Controls;
using SkiaSharp;

namespace Lanrobex.App.Views.Clients.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class _ContactView : ContentView
    {
        public _ContactView()
        {
            // Builds the view's children from its compiled XAML.
            InitializeComponent();
        }
    }
}
