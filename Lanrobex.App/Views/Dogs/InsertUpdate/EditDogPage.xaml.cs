/*
 * Hosts a dog edit form for one client owner and gives its OK/Cancel outcome to code awaiting the
 * page; the view model is initialized with the owner and the optional dog id on first appearance.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dogs.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Dogs.InsertUpdate;

public partial class EditDogPage : ContentPage, IAwaitablePage<OKCancelEnum>
{
	#region Properties

	EditDogPageViewModel? ViewModel => BindingContext as EditDogPageViewModel;
	public Guid ClientOwnerId { get; }
	public Guid? DogId { get; }
	public OKCancelEnum Result => ViewModel.Result;
	public Page AwaitablePage => this;

	#endregion

	public EditDogPage(Guid clientOwnerId, Guid? dogId)
	{
		InitializeComponent();

		ClientOwnerId = clientOwnerId;
		DogId = dogId;

		this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(ClientOwnerId,DogId));
	}

	protected override bool OnBackButtonPressed()
	{
		// Returning true stops the default back navigation, so the cancel command decides how the
		// page closes.
		ViewModel.CancelCommand.Execute(null);
		return true;
	}
}
