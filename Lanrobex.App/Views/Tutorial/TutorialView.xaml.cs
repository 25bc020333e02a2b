/*
 * Partial content view whose markup, compiled ahead of time, is loaded when the view is
 * constructed.
 */
namespace Lanrobex.App.Views.Tutorial;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views\\Tutorial\\TutorialView.xaml")]
[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class TutorialView : global::Microsoft.Maui.Controls.ContentView
{
	
	public TutorialView()
	{
		// Builds the controls declared in the markup; skipping it leaves the view empty.
		InitializeComponent();
	}
}
