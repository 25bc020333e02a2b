using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.Detail;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Memberships.Detail;

/// <summary>
/// The detail of a membership, opened with its id; its result tells whether the membership changed.
/// </summary>
public partial class MembershipDetailPage
{
    public MembershipDetailViewModel ViewModel => BindingContext as MembershipDetailViewModel;

    /// <summary>
    /// Read by callers awaiting the page; throws NullReferenceException if BindingContext is not a
    /// MembershipDetailViewModel.
    /// </summary>
    public ContentActionEnum Result => ViewModel.ContentActionResult;

    public Page AwaitablePage => this;

    public MembershipDetailPage(Guid membershipId)
        : this()
    {
        // Loads only on the first appearance, so returning from a child page does not reload the
        // membership.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(membershipId));
    }
}
