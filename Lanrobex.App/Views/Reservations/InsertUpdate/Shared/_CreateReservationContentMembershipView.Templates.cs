namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

/// <summary>
/// The membership item template of the compiled _CreateReservationContentMembershipView: a membership with its activities
/// (CreateMembershipTemplate, with the MembershipActivityTemplate of each activity).
/// </summary>
public partial class _CreateReservationContentMembershipView
{
    private sealed class MembershipTemplate
    {
        internal object[] parentValues;
        internal _CreateReservationContentMembershipView root;

        /// <summary>
        /// Builds the activity template first because CreateMembershipTemplate uses it as the item
        /// template for each membership's activity list.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var membershipActivityTemplate = new DataTemplate(new Templates.MembershipActivityTemplate().LoadDataTemplate);
            return CreateMembershipTemplate(membershipActivityTemplate).CreateContent();
        }
    }
}
