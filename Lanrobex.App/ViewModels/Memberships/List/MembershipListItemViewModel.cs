/*
 * Read-only holder that pairs a client id and a title with a membership item for display in a
 * list.
 */
using System;
using Lanrobex.App.TinyIoC;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.ViewModels.Memberships.List
{
    public class MembershipListItemViewModel
    {
        public Guid ClientId { get; }
        public string Title { get; }
        public MembershipItemViewModel MembershipItemViewModel { get; }
        
        /// <summary>
        /// Only the membership item is checked and throws ArgumentNullException when null; the
        /// client id and title are stored as given.
        /// </summary>
        public MembershipListItemViewModel(
            Guid clientId, 
            string title,
            MembershipItemViewModel membershipItemViewModel)
        {
            ClientId = clientId;
            Title = title;
            MembershipItemViewModel = membershipItemViewModel ?? throw new ArgumentNullException(nameof(membershipItemViewModel));
        }
    }
}
