/*
 * Code-behind for a MAUI content view whose layout comes from build-compiled XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.InsertUpdate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class _EditAppointmentDogRequiredView : ContentView
    {
        public _EditAppointmentDogRequiredView()
        {
            // Builds the XAML-defined content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
