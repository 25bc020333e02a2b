using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.InsertUpdate
{
    /// <summary>
    /// Encapsulates all application logic for editing memberships.
    /// Conform Mvvm pattern, this object should never perform the save operation.
    /// It is the parents responsibility to read the data and save it.
    /// </summary>
    public class EditShoppingPageViewModel : ViewModelBase
    {
        public EditMembershipViewModel? EditMembershipViewModel { get; set; }
        /// <summary>
        /// Defaults to Cancel, so any pop that does not go through OkCommand reads as a cancel. The
        /// parent reads this after the page closes.
        /// </summary>
        public OKCancelEnum Result = OKCancelEnum.Cancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditShoppingPageViewModel" /> class.
        /// <param name="membershipId">The membershipId to initialize</param>
        /// <param name="offerId">The offerId to create a new membership from</param>
        /// </summary>
        public EditShoppingPageViewModel(Guid? membershipId, Guid? offerId)
        {
            // Always created here; the null-forgiving uses below rely on it.
            this.EditMembershipViewModel = new EditMembershipViewModel(membershipId, offerId);
        }

        public async Task InitializeAsync()
        {
            IsBusy = true;
            try
            {
                // If this throws, the exception reaches the caller. The finally block still clears
                // IsBusy and sets IsInitialized.
                await this.EditMembershipViewModel!.InitializeAsync();
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    try
                    {
                        // Set before popping so the parent sees the result once the page is gone.
                        this.Result = OKCancelEnum.Cancel;
                        await this.NavigationService.PopAsync();
                    }

                    catch (Exception ex)
                    {
                        await this.ExceptionService.HandleExceptionAsync(ex);
                    }
                });
            }
        }

        public ICommand OkCommand
        {
            get
            {
                return new AsyncRelayCommand(async () =>
                {
                    try
                    {
                        // On failure the page stays open and Result stays unchanged.
                        if (!this.EditMembershipViewModel!.ValidateAll())
                        {
                            this.DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);

                            return;
                        }

                        // OK is set only after validation passes, and before popping.
                        this.Result = OKCancelEnum.OK;
                        await this.NavigationService.PopAsync();
                    }
                    catch (Exception ex)
                    {
                        await this.ExceptionService.HandleExceptionAsync(ex);
                    }
                });
            }
        }
    }
}
