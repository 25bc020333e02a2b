/*
 * Code-behind for a XAML content view whose only logic is loading its compiled markup when
 * constructed.
 */
using Lanrobex.App.ViewModels.Dogs.Detail;
using Lanrobex.Domain.Enum;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using LocalizationResourceManager.Maui;
using Lanrobex.App.Converters;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Dogs.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _HeaderView : ContentView
{
  public _HeaderView()
  {
		// Builds the controls declared in the XAML; without this call the view shows nothing.
		this.InitializeComponent();
  }
}
