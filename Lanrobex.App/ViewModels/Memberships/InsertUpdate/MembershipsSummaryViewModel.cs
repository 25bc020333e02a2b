/*
 * Holds a bindable list of membership item view models for a summary display. Replacing the whole
 * list raises a change notification, while the collection itself reports items being added or
 * removed.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Memberships.List;
using Lanrobex.Domain.Filters.Client;
using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Memberships.InsertUpdate
{
    /// <summary>
    /// Encapsulates a summary list of memberships
    /// </summary>
    public class MembershipsSummaryViewModel : ViewModelBase
    {
        private ObservableCollection<MembershipItemViewModel> memberships = new ObservableCollection<MembershipItemViewModel>();

        public ObservableCollection<MembershipItemViewModel> Memberships
        {
            get { return this.memberships; }
            set { this.SetProperty(ref this.memberships, value); }
        }
    }
}
