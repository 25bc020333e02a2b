/*
 * Shows one client: on first appearance it loads the view model for the given client id, and
 * callers awaiting the page read the view model's content action as its result.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Clients.Detail;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Clients.Detail;

public partial class ClientPage : Shared.IAwaitablePage<ContentActionEnum>
{
    ClientViewModel? ViewModel => BindingContext as ClientViewModel;
    public Guid ClientId { get; }
    
    public ClientPage(Guid clientId)
	{
		InitializeComponent();
        ClientId = clientId;
        // Runs only once, at first appearance, so BindingContext must be a ClientViewModel by then
        // or this access throws.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel!.InitializeAsync(ClientId));
    }

    public ContentActionEnum Result => ViewModel!.ContentActionResult;
    public Microsoft.Maui.Controls.Page AwaitablePage => this;
}
