/*
 * Drives a screen that extends the end dates of a set of memberships by a chosen number of days.
 * InitializeAsync keeps only memberships that have an end date and groups them by name, ignoring
 * case, into checkable items. It subscribes to each item's PropertyChanged so CheckedCount stays
 * current. SaveCommand validates the reason, the day count and the selection, asks for
 * confirmation, and sends one ExtendMembershipRequest through MembershipService before popping
 * with Result set to OK. CancelCommand pops with Result set to Cancel.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.Extend
{
    public class ExtendMembershipsViewModel : ViewModelBase
    {
        /// <summary>
        /// Registers the Reason rule at construction, before InitializeAsync fills in Reason.Value.
        /// </summary>
        public ExtendMembershipsViewModel()
        {
            AddValidations();
        }

        public List<ExtendMembershipsItemViewModel> Items
        {
            get => items;
            set => SetProperty(ref items, value);
        }

        public int NotExtendableMembershipCount
        {
            get => notExtendableMembershipCount;
            set => SetProperty(ref notExtendableMembershipCount, value);
        }

        public string? MembershipsDescription
        {
            get => membershipsDescription;
            set => SetProperty(ref membershipsDescription, value);
        }

        public string? MembershipsEmptyStateDescription
        {
            get => membershipsEmptyStateDescription;
            set => SetProperty(ref membershipsEmptyStateDescription, value);
        }

        public int ExtensionDurationInDays
        {
            get => extensionDurationInDays;
            set => SetProperty(ref extensionDurationInDays, value);
        }

        public ValidatableString Reason
        {
            get => reason;
            set => SetProperty(ref reason, value);
        }

        /// <summary>
        /// Passed through unchanged from the parameter into the save request, and may be null.
        /// </summary>
        private Guid? ClosureIdRelated { get; set; }

        /// <summary>
        /// Backed by reasonPlaceholder. SaveAsync uses it as the reason sent whenever Reason is
        /// blank or whitespace.
        /// </summary>
        public string? DefaultReason
        {
            get => reasonPlaceholder;
            set => SetProperty(ref reasonPlaceholder, value);
        }

        public bool SendEmailToClients
        {
            get => sendEmailToClients;
            set => SetProperty(ref sendEmailToClients, value);
        }

        public int CheckedCount
        {
            get => checkedCount;
            set => SetProperty(ref checkedCount, value);
        }

        public ICommand CancelCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Result is set before PopAsync so the outcome is already in place when the page
                // leaves.
                Result = OKCancelEnum.Cancel;

                await NavigationService.PopAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand SaveCommand => new AsyncRelayCommand(async () =>
        {
            // Set before validation so that every early return, as well as any exception, goes
            // through the finally that clears it.
            IsBusy = true;
            try
            {
                // Local checks run before the connectivity check, so invalid input is reported
                // without touching the network.
                if (!ValidateAll(out var errorMessage))
                {
                    DialogService.ShowSnackBar(errorMessage!);
                    return;
                }

                if (!await AssertOnlineAsync())
                    return;

                // Counts memberships, not items, because each item holds every membership with the
                // same name. For example, two checked items holding 3 and 2 memberships give 5, so
                // the plural format is chosen. With 7 days, the plural day format follows as well.
                var checkedMembershipCount = GetCheckedMembershipCount();
                var confirmMessage = string.Format(
                    checkedMembershipCount > 1
                        ? Resources_Strings.ExtendMemberships_ConfirmMessage1Format_Plural
                        : Resources_Strings.ExtendMemberships_ConfirmMessage1Format_Singular,
                    checkedMembershipCount)
                    + string.Format(
                        extensionDurationInDays > 1
                        ? Resources_Strings.ExtendMemberships_ConfirmMessage2Format_Plural
                        : Resources_Strings.ExtendMemberships_ConfirmMessage2Format_Singular,
                        extensionDurationInDays)
                    + Resources_Strings.ExtendMemberships_ConfirmMessage3;
                var confirmResult = await DialogService.ShowModalOkCancelAsync(Resources_Strings.ExtendMemberships_ConfirmTitle, confirmMessage, imageSource: ResourceHelper.GetImageSource("expand_membership_illustration.png"), okText: Resources_Strings.ExtendMemberships_ConfirmButtonText);
                // Any answer other than OK returns without saving and leaves Result as it was.
                if (confirmResult != OKCancelEnum.OK)
                {
                    return;
                }

                var result = await SaveAsync();

                // On failure the page stays open with Result unchanged, so the user can retry or
                // cancel.
                if (!result.Succeeded)
                {
                    await DialogService.ShowModalOkAsync(Resources_Strings.Generic_SaveFailed, result.Message, imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                Result = OKCancelEnum.OK;

                await NavigationService.PopAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                IsBusy = false;
            }
        });

        private List<ExtendMembershipsItemViewModel> items = [];

        public OKCancelEnum Result = OKCancelEnum.Cancel;

        private int notExtendableMembershipCount;
        private string? membershipsDescription;
        private string? membershipsEmptyStateDescription;
        private string? reasonPlaceholder;
        private int checkedCount;
        /// <summary>
        /// The default of 7 days applies only until InitializeAsync copies in the parameter's
        /// default.
        /// </summary>
        private int extensionDurationInDays = 7;
        private ValidatableString reason = new(true, false);
        /// <summary>
        /// True by default, and InitializeAsync resets it to true on each call.
        /// </summary>
        private bool sendEmailToClients = true;

        private void AddValidations()
        {
            // Builds a throwaway request with only the reason filled in, so the data-annotation
            // attributes on the request's Reason member check the current text. Because this is a
            // factory, it reads Reason.Value when it is invoked rather than when it is registered.
            Func<ValidationContext> validationContextMethod = () => new ValidationContext(new ExtendMembershipRequest([], 0, Reason.Value, false, null))
            {
                MemberName = nameof(Reason),
            };

            Reason.Validations.Add(new DataAnnotationValidationRule<string>(validationContextMethod));
        }

        public async Task InitializeAsync(ExtendMembershipsParameter parameter)
        {
            // Thrown before the try, so a null parameter leaves IsBusy and IsInitialized
            // untouched.
            if (parameter == null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            IsBusy = true;
            try
            {
                // Memberships without an EndDate are dropped here and never appear as items.
                var memberships = parameter.Memberships.Where(membership => membership.EndDate.HasValue).ToList();

                MembershipsDescription = parameter.MembershipsDescription;
                MembershipsEmptyStateDescription = parameter.MembershipsEmptyStateDescription;
                ExtensionDurationInDays = parameter.DefaultExtensionDurationInDays;
                Reason.Value = parameter.DefaultReason;
                DefaultReason = parameter.DefaultReason;
                ClosureIdRelated = parameter.ClosureIdRelated;
                SendEmailToClients = true;

                // Detaches from the current items before replacing them, so old items no longer
                // recalculate the count. It then attaches to the new items and recalculates once,
                // since items may start out checked.
                ListenToItemsIsCheckedChanged(false);
                Items = await BuildItemsAsync(memberships);
                ListenToItemsIsCheckedChanged(true);
                CalculateCheckedCount();
            }
            finally
            {
                IsBusy = false;
                // Set in the finally, so the view model counts as initialized even when building
                // the items throws. The exception still reaches the caller.
                IsInitialized = true;
            }
        }

        public bool ValidateAll(out string? errorMessage)
        {
            if (!Reason.Validate())
            {
                // Only the first error of the first failing check is reported. Checks run in
                // order: reason, then day count, then selection.
                errorMessage = Reason.Errors.First();
                return false;
            }

            // Zero or negative durations are rejected with the message "greater than 0".
            if (ExtensionDurationInDays <= 0)
            {
                errorMessage = string.Format(Resources_Strings.Error_FieldNameShouldBeGreaterThanFormat, Resources_Strings.ExtendMemberships_FieldLabel_DayCount, "0");
                return false;
            }

            if (Items.Count(item => item.IsChecked) == 0)
            {
                errorMessage = Resources_Strings.ExtendMemberships_Error_PleaseSelectDatLeastOneMembership;
                return false;
            }

            errorMessage = null;
            return true;
        }

        private async Task<ResultDto> SaveAsync()
        {
            // A blank or whitespace reason is replaced by DefaultReason, so the text the user sees
            // as the default is what gets saved.
            var request = new ExtendMembershipRequest(
                GetCheckedMembershipIds(),
                ExtensionDurationInDays,
                string.IsNullOrWhiteSpace(Reason.Value) ? DefaultReason! : Reason.Value!,
                SendEmailToClients,
                ClosureIdRelated);
            return await MembershipService.ExtendMembershipsAsync(request);
        }

        private List<Guid> GetCheckedMembershipIds()
        {
            // Flattens checked items into the IDs of all their memberships, so checking one item
            // extends every same-named membership in it.
            return Items
                .Where(item => item.IsChecked)
                .SelectMany(item => item.Memberships)
                .Select(membership => membership.Id)
                .ToList();
        }

        private int GetCheckedMembershipCount()
        {
            return Items
                .Where(item => item.IsChecked)
                .Sum(item => item.MembershipCount);
        }

        /// <summary>
        /// Used in pairs around replacing Items, so that no item ends up subscribed twice.
        /// </summary>
        private void ListenToItemsIsCheckedChanged(bool listen)
        {
            foreach (var item in Items)
            {
                if (listen)
                {
                    item.PropertyChanged += Items_PropertyChanged;
                }
                else
                {
                    item.PropertyChanged -= Items_PropertyChanged;
                }
            }
        }

        private void Items_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property changes on an item are ignored, because only IsChecked affects
            // CheckedCount.
            if (e.PropertyName == nameof(ExtendMembershipsItemViewModel.IsChecked))
            {
                CalculateCheckedCount();
            }
        }

        private void CalculateCheckedCount()
        {
            CheckedCount = Items.Count(item => item.IsChecked);
        }

        private async Task<List<ExtendMembershipsItemViewModel>> BuildItemsAsync(List<MembershipEntity> memberships)
        {
            // Asynchronous only in its signature; the grouping below runs synchronously.
            await Task.CompletedTask;

            var result = new List<ExtendMembershipsItemViewModel>();

            // Grouping ignores case, so "Gold" and "gold" form one item whose key is the first
            // spelling met. The groups are then sorted by that key with the default string
            // comparer.
            foreach (var group in memberships
                .GroupBy(membership => membership.Name, StringComparer.OrdinalIgnoreCase)
                .OrderBy(group => group.Key))
            {
                var membershipName = group.Key;
                result.Add(new ExtendMembershipsItemViewModel(membershipName, [.. group]));
            }

            return result;
        }
    }
}
