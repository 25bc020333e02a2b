/*
 * Code-behind for a compiled XAML content view whose constructor only builds the UI declared in
 * markup.
 */
using Lanrobex.App.ViewModels.Dogs.List;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.List
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DogsEmptyState : ContentView
    {
        public DogsEmptyState()
        {
            // Without this call the view's XAML content is never created.
            InitializeComponent();
        }
    }
}
