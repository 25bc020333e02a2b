/*
 * One row of the client list, holding a client's display fields as bindable properties.
 * AccountActivationState has no storage of its own. It is computed from IsAccountActivated and
 * IsProspect, and both of those setters raise its change notification. Changing IsSelected
 * broadcasts a ClientItemSelectedChanged message carrying the item through
 * WeakReferenceMessenger.Default, so other code can track the selection without a direct link to
 * each row.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.ViewModels.Clients.List
{
    public class ClientItemViewModel : ViewModelBase
    {
        #region 1. Properties

        Guid id;
        public Guid Id
        {
            get { return id; }
            set
            { SetProperty(ref id, value); }
        }

        CivilityEnum? civilityEnum;
        public CivilityEnum? CivilityEnum
        {
            get { return civilityEnum; }
            set
            { SetProperty(ref civilityEnum, value); }
        }

        bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            { SetProperty(ref isEnabled, value); }
        }

        string fullName;
        public string FullName
        {
            get { return fullName; }
            set
            { SetProperty(ref fullName, value); }
        }

        string dogNames;
        public string DogNames
        {
            get { return dogNames; }
            set
            { SetProperty(ref dogNames, value); }
        }

        /// <summary>
        /// Change notification for AccountActivationState is raised only when SetProperty reports a
        /// real change, so bindings on the derived state refresh together with this flag.
        /// </summary>
        private bool isProspect;
        public bool IsProspect
        {
            get { return isProspect; }
            set
            {
                if (SetProperty(ref isProspect, value))
                    OnPropertyChanged(nameof(AccountActivationState));
            }
        }

        private bool isAccountActivated;
        public bool IsAccountActivated
        {
            get { return isAccountActivated; }
            set
            {
                if (SetProperty(ref isAccountActivated, value))
                    OnPropertyChanged(nameof(AccountActivationState));
            }
        }

        /// <summary>
        /// Recomputed by AccountActivationStateHelper on every read. Bindings update only through
        /// the notifications raised by the IsProspect and IsAccountActivated setters, so any new
        /// input to this value needs the same notification.
        /// </summary>
        public AccountActivationStateEnum AccountActivationState
        {
            get { return AccountActivationStateHelper.GetAccountActivationStateEnum(IsAccountActivated, IsProspect); }
        }

        string externalId;
        public string ExternalId
        {
            get { return externalId; }
            set
            { SetProperty(ref externalId, value); }
        }

        string email;
        public string Email
        {
            get { return email; }
            set
            { SetProperty(ref email, value); }
        }

        string zipCode;
        public string ZipCode
        {
            get { return zipCode; }
            set
            { SetProperty(ref zipCode, value); }
        }

        string city;
        public string City
        {
            get { return city; }
            set
            { SetProperty(ref city, value); }
        }

        string phone1;
        public string Phone1
        {
            get { return phone1; }
            set
            { SetProperty(ref phone1, value); }
        }

        string phone2;
        public string Phone2
        {
            get { return phone2; }
            set
            { SetProperty(ref phone2, value); }
        }

        string addressComment;
        public string AddressComment
        {
            get { return addressComment; }
            set
            { SetProperty(ref addressComment, value); }
        }

        string contactComment;
        public string ContactComment
        {
            get { return contactComment; }
            set
            { SetProperty(ref contactComment, value); }
        }
        string privateComment;

        public string PrivateComment
        {
            get { return privateComment; }
            set
            { SetProperty(ref privateComment, value); }
        }

        string membershipStatusLabel;
        public string MembershipStatusLabel
        {
            get { return membershipStatusLabel; }
            set
            { SetProperty(ref membershipStatusLabel, value); }
        }

        /// <summary>
        /// Starts as NoMembership rather than the enum's first member, so a row whose status is
        /// never assigned reads as having no membership.
        /// </summary>
        MembershipStatusEnum membershipStatus = MembershipStatusEnum.NoMembership;
        public MembershipStatusEnum MembershipStatus
        {
            get { return membershipStatus; }
            set
            { SetProperty(ref membershipStatus, value); }
        }

        string searchMatch;
        public string SearchMatch
        {
            get { return searchMatch; }
            set
            { SetProperty(ref searchMatch, value); }
        }

        bool isPending;
        public bool IsPending
        {
            get { return isPending; }
            set
            { SetProperty(ref isPending, value); }
        }

        bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting the same value again sends nothing; only a real change broadcasts.
                if (SetProperty(ref isSelected, value))
                {
                    // The message carries this item, so a receiver can read its Id and its new
                    // IsSelected value. The default WeakReferenceMessenger holds recipients
                    // weakly.
                    WeakReferenceMessenger.Default.Send(new ClientItemSelectedChanged(this));
                }
            }
        }

        bool isLocked;
        public bool IsLocked
        {
            get { return isLocked; }
            set
            { SetProperty(ref isLocked, value); }
        }

        #endregion

        # region 2. Constructor

        public ClientItemViewModel() : base()
        {

        }

        #endregion

        #region 3. Methods

        /// <summary>
        /// For example, a FullName of "A B" gives "[ClientItemViewModel] A B". A null FullName
        /// leaves just the bracketed prefix and a space.
        /// </summary>
        public override string ToString()
        {
            return $"[{nameof(ClientItemViewModel)}] {FullName}";
        }

        #endregion
    }
}
