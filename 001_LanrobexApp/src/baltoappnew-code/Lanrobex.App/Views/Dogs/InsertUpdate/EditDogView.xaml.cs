namespace Lanrobex.App.Views.Dogs.InsertUpdate;

public partial class EditDogView : ContentView
{
	public EditDogView()
	{
		InitializeComponent();
    }
}
