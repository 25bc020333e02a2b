/*
 * Code-behind whose constructor only loads the view's XAML-declared content.
 */
using System.Diagnostics.CodeAnalysis;
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.ViewModels.Dogs.Detail;

namespace Lanrobex.App.Views.Dogs.Detail {
	public partial class _ReservationView : ContentView {
		public _ReservationView() {
            // Without this call, the controls declared in XAML are never created.
            InitializeComponent();
		}
	}
}
