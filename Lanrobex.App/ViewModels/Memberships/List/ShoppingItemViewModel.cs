/*
 * Represents one entry in a membership shopping list. An entry is either based on an offer or
 * tailored, and it keeps its display texts (name, validity, activity lines) matched to its current
 * state. InitializeAsync fills those texts from the offer, or from tailored placeholders.
 * CustomizeCommand edits a fresh or copied EditShoppingPageViewModel on its own page, and on OK
 * ApplyCustomization stores that view model and rebuilds the texts from it. When no customization
 * is stored, GetMembershipChangedAsync and ConvertToMembershipItemViewModelAsync build a temporary
 * one from the offer. ValidateAll rejects a selected entry that has neither an offer nor a
 * customization.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Membership;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.Views.Memberships.InsertUpdate;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using LocalizationResourceManager.Maui;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Memberships.List;

public class ShoppingItemViewModel : ViewModelBase
{
    /// <summary>
    /// Put in front of every activity line, whether it comes from the offer or from a
    /// customization, so "Yoga" is shown as "- Yoga".
    /// </summary>
    public const string ActivityDescriptionPrefix = "- ";

    private Guid? offerId;

    public Guid? OfferId
    {
        get => offerId;
        set
        {
            SetProperty(ref offerId, value);
            // IsBasedOnOffer is computed from OfferId, so its bindings only refresh if its change
            // is raised here as well.
            OnPropertyChanged(nameof(IsBasedOnOffer));
        }
    }

    public bool IsBasedOnOffer => OfferId.HasValue;

    private string name;

    public string Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    private string validityDescription;

    public string ValidityDescription
    {
        get => validityDescription;
        set => SetProperty(ref validityDescription, value);
    }

    private ObservableCollection<string> activityDescriptions = new();

    public ObservableCollection<string> ActivityDescriptions
    {
        get => activityDescriptions;
        set => SetProperty(ref activityDescriptions, value);
    }

    private bool isSelected;

    public bool IsSelected
    {
        get => isSelected;
        set
        {
            SetProperty(ref isSelected, value);
            // The message is sent on every assignment, including one that leaves the value
            // unchanged, because the result of SetProperty is not checked.
            WeakReferenceMessenger.Default.Send<Base.MessageKeys.SelectionChanged, MessageToken>(MessageToken);
        }
    }

    private EditShoppingPageViewModel customizedMembershipViewModel;

    public bool IsCustomized => CustomizationViewModel != null;

    public EditShoppingPageViewModel CustomizationViewModel
    {
        get => customizedMembershipViewModel;
        set
        {
            SetProperty(ref customizedMembershipViewModel, value);
            // IsCustomized has no field of its own, so it needs its own notification whenever the
            // customization is replaced or cleared.
            OnPropertyChanged(nameof(IsCustomized));
        }
    }

    /// <summary>
    /// The getter returns a new command object on each read.
    /// </summary>
    public ICommand CustomizeCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                // Eine vorhandene Anpassung wird auf einer Kopie bearbeitet, damit ein Abbruch sie unverändert lässt
                var customizationViewModel = IsCustomized ? await CopyCustomizationAsync(CustomizationViewModel) : await CreateCustomizationAsync(OfferId);
                // IsCustomized still describes the state before this edit, because the working
                // view model is only stored after OK.
                if (!IsCustomized && IsBasedOnOffer)
                {
                    // Falls dies das erste Anpassen an einem angebotsbasierten Eintrag ist, den Namen ändern
                    customizationViewModel.EditMembershipViewModel.Name.Value = string.Format(Resources_Strings.EditMembership_CustomizedOfferNameFormat, customizationViewModel.EditMembershipViewModel.Name.Value);
                }
                var page = new EditShoppingPage(customizationViewModel);
                var result = await NavigationService.PushWithResultAsync(page, true);
                // On Cancel or any other result, the working view model is dropped and the stored
                // customization stays as it was.
                if (result == OKCancelEnum.OK)
                {
                    ApplyCustomization(customizationViewModel);
                }
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });

    /// <summary>
    /// Without a stored customization, a temporary one is built for OfferId and is not kept, so the
    /// change matches the offer's defaults.
    /// </summary>
    public async Task<MembershipChange> GetMembershipChangedAsync(Guid clientId)
    {
        var customizationViewModel = CustomizationViewModel ?? await CreateCustomizationAsync(OfferId);

        return await customizationViewModel.EditMembershipViewModel.GetMembershipChangeAsync(clientId);
    }
    
    /// <summary>
    /// Builds a read-only list item from the same source GetMembershipChangedAsync uses: the stored
    /// customization, or a temporary one built for the offer.
    /// </summary>
    public async Task<MembershipItemViewModel> ConvertToMembershipItemViewModelAsync()
    {
        var customizationViewModel = CustomizationViewModel ?? await CreateCustomizationAsync(OfferId);
        var editMembershipViewModel = customizationViewModel.EditMembershipViewModel;

        var membershipItemViewModel = new MembershipItemViewModel
        {
            MembershipId = editMembershipViewModel.MembershipId ?? Guid.Empty,
            Name = editMembershipViewModel.Name.Value,
            HasValidityLimit = editMembershipViewModel.HasValidityLimit,
            IsPending = false,
            ValidityLimitDescription = MembershipService.GetMembershipValidityDescription(editMembershipViewModel.EndDate.Value),
            ClickedCommand = null,
            MembershipStatus = editMembershipViewModel.CalculateMembershipStatus(),
            MembershipActivities = new ObservableCollection<MembershipActivityItemViewModel>(
                editMembershipViewModel.MemberShipActivities.Select(editMembershipActivityVm => new MembershipActivityItemViewModel
                {
                    ActivityName = editMembershipActivityVm.ActivityName,
                    MembershipActivityId = editMembershipActivityVm.MembershipActivity?.Id ?? Guid.Empty,
                    RemainingUnitCount = editMembershipActivityVm.RemainingUnitCountAsInt,
                }).OrderBy(o => o.ActivityName))
        };

        return membershipItemViewModel;
    }

    public ICommand AddCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                // Setting IsSelected also broadcasts the selection message.
                IsSelected = true;
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });

    public ICommand RemoveCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                IsSelected = false;
                // Deselecting alone keeps any customization; clearing it as well returns the texts
                // to the offer or tailored defaults.
                await ClearCustomizationAsync();
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });

    public async Task InitializeAsync(Guid? offerId)
    {
        OfferId = offerId;

        // A stored customization takes precedence over the offer, so offer texts are loaded only
        // when none exists.
        if (offerId.HasValue && !IsCustomized)
        {
            // Nur, wenn auf ein Angebot basiert wird und keine Anpassung vorliegt, den Inhalt vom Angebot verwenden.
            var offer = await OrganisationDataService.FindOfferAsync(offerId.Value);
            Name = offer.Name;
            ValidityDescription = await OrganisationDataService.GetOfferValidityDescription(offer);
            var activityDescriptions = await OrganisationDataService.GetActivityDescriptionsAsync(offerId.Value);
            // Each description from the service receives the list prefix.
            ActivityDescriptions = new ObservableCollection<string>(activityDescriptions
                .Select(s => ActivityDescriptionPrefix + s));
        }
        else 
        {
            // Tailored entries show fixed placeholder texts until a customization replaces them.
            Name = Resources_Strings.ShoppingItem_Name_Tailored;
            ActivityDescriptions = new ObservableCollection<string>
                { Resources_Strings.ShoppingItem_Description_Tailored };
        }
    }

    private async Task ClearCustomizationAsync()
    {
        // The customization must be cleared before reinitializing, otherwise IsCustomized would
        // still be true and the offer texts would not be reloaded.
        CustomizationViewModel = null;
        await InitializeAsync(OfferId);
    }

    private void ApplyCustomization(EditShoppingPageViewModel customizationViewModel)
    {
        CustomizationViewModel = customizationViewModel;
        var editMembershipViewModel = customizationViewModel.EditMembershipViewModel;
        
        Name = editMembershipViewModel.Name.Value;
        // The validity text comes from the edited end date, not from the offer.
        ValidityDescription = MembershipService.GetMembershipValidityDescription(editMembershipViewModel.EndDate.Value);
        // One line per activity, sorted by activity name, combining the name with its remaining
        // unit count as formatted by the service.
        ActivityDescriptions = new ObservableCollection<string>(editMembershipViewModel.MemberShipActivities
            .OrderBy(membershipActivity => membershipActivity.ActivityName)
            .Select(membershipActivity => ActivityDescriptionPrefix + OrganisationDataService.GetActivityUnitCountDescription(membershipActivity.ActivityName, membershipActivity.RemainingUnitCountAsInt)));
    }

    private async Task<EditShoppingPageViewModel> CreateCustomizationAsync(Guid? offerId)
    {
        // The view model must finish InitializeAsync before its EditMembershipViewModel is read or
        // changed, so callers receive it only after that await.
        var customizationViewModel = new EditShoppingPageViewModel(null, offerId);
        await customizationViewModel.InitializeAsync();
        return customizationViewModel;
    }

    private async Task<EditShoppingPageViewModel> CopyCustomizationAsync(EditShoppingPageViewModel customizationViewModel)
    {
        // The copy starts from a freshly initialized view model for the current offer, and the
        // edited values are then written over it.
        var copy = await CreateCustomizationAsync(OfferId);
        var editMembershipViewModel = customizationViewModel.EditMembershipViewModel;
        var editMembershipViewModelCopy = copy.EditMembershipViewModel;
        editMembershipViewModelCopy.Name.Value = editMembershipViewModel.Name.Value;
        editMembershipViewModelCopy.StartDate.Value = editMembershipViewModel.StartDate.Value;
        editMembershipViewModelCopy.EndDate.Value = editMembershipViewModel.EndDate.Value;
        editMembershipViewModelCopy.HasValidityLimit = editMembershipViewModel.HasValidityLimit;
        editMembershipViewModelCopy.Message.Value = editMembershipViewModel.Message.Value;
        // Activities become new EditMembershipActivityViewModel objects, so editing unit counts on
        // the copy does not change the stored customization's activity objects.
        editMembershipViewModelCopy.MemberShipActivities = new ObservableCollection<EditMembershipActivityViewModel>(editMembershipViewModel.MemberShipActivities
            .Select(membershipActivity => new EditMembershipActivityViewModel
            {
                ActivityId = membershipActivity.ActivityId,
                ActivityName = membershipActivity.ActivityName,
                MembershipActivity = membershipActivity.MembershipActivity,
                HasLimitedUnits = membershipActivity.HasLimitedUnits,
                IsDeleted = membershipActivity.IsDeleted,
                RemainingUnitCount = { Value = membershipActivity.RemainingUnitCount.Value }
            }));
        return copy;
    }

    public bool ValidateAll(out string errorMessage)
    {
        // For example, a tailored entry (OfferId null) that is selected but was never customized
        // fails; an unselected entry always passes.
        if (!IsBasedOnOffer && !IsCustomized && IsSelected)
        {
            errorMessage = Resources_Strings.ShoppingItem_Error_CustomizationRequired;
            return false;
        }
        
        errorMessage = null;
        return true;
    }
}
