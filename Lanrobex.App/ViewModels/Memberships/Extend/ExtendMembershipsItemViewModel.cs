/*
 * Represents a group of memberships that share a type as a checkable row, and opens the list of
 * that group's memberships when its view command runs. The row starts checked. The name and the
 * list are bindable properties that raise change notifications, and replacing the list also
 * refreshes the count. The view command builds a subtitle from the group name and pushes a
 * membership list page with the same list. It reports any failure through the exception service
 * and clears the busy flag afterwards.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.Extend
{
    /// <summary>
    /// Encapsulates all application logic for visualizing  ExtendMembershipsItem.
    /// </summary>
    public class ExtendMembershipsItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Rows start selected, so a group counts as chosen until the user unchecks it.
        /// </summary>
        private bool isChecked = true;
        private string membershipName;
        private List<MembershipEntity> memberships;

        public ExtendMembershipsItemViewModel(string membershipName, List<MembershipEntity> memberships)
        {
            this.membershipName = membershipName;
            // Only the list is required: a null name is accepted and stored as is.
            if (memberships == null)
            {
                throw new ArgumentNullException(nameof(memberships));
            }

            this.memberships = memberships;
        }

        public bool IsChecked
        {
            get => this.isChecked;
            set => this.SetProperty(ref this.isChecked, value);
        }

        public string MembershipName
        {
            get => this.membershipName;
            set => this.SetProperty(ref this.membershipName, value);
        }

        /// <summary>
        /// Number of memberships with the same type
        /// </summary>
        public int  MembershipCount => Memberships.Count;
        /// <summary>
        /// Memberships with the same type
        /// </summary>
        public List<MembershipEntity> Memberships
        {
            get
            {
                return this.memberships;
            }
            set
            {
                SetProperty(ref this.memberships, value);
                // MembershipCount reads the list directly, so it has to be announced separately
                // whenever the list is replaced.
                OnPropertyChanged(nameof(MembershipCount));
            }
        }

        public ICommand ViewMembershipsCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    IsBusy = true;
                    try
                    {
                        // The plural text is used only for more than one membership, so a count of
                        // 1 or 0 takes the singular format.
                        string subTitle = string.Format(
                            Memberships.Count > 1
                                ? Resources_Strings.ExtendMembershipList_SubTitleFormat_Plural
                                : Resources_Strings.ExtendMembershipList_SubTitleFormat_Singular,
                            MembershipName);
                        var page = new Views.Memberships.List.MembershipListPage(Memberships, subTitle);
                        await this.NavigationService.PushAsync(page);
                    }
                    catch (Exception ex)
                    {
                        await this.ExceptionService.HandleExceptionAsync(ex);
                    }
                    finally { IsBusy = false; }
                });
            }
        }
    }
}
