/*
 * Code-behind for a MAUI content view whose layout is compiled from its XAML at build time.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ReservationIndividualView : ContentView
{
   public _ReservationIndividualView()
   {
      // Builds the XAML-declared elements, so named children exist only after this call.
      InitializeComponent();
   }
}
