/*
 * Backs the edit row for one activity of a membership: a name, a deleted flag and an optional
 * remaining-unit count kept as validated text. The count text feeds three results: an int for
 * saving, a 0-or-1 image saturation for display, and a validation check. The setters and a Value
 * listener raise an ImageSaturation change whenever either input moves, so the view refreshes.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Memberships.InsertUpdate;

public class EditMembershipActivityViewModel : ViewModelBase
{
    // Fields
    private ValidatableString remainingUnitCount = new ValidatableString(required: true);

    private string activityName;
    private bool isDeleted;
    private bool hasLimitedUnits;

    // Properties
    public Guid ActivityId { get; set; }
    public MembershipActivityEntity MembershipActivity { get; set; }
    public string ActivityName { get => activityName; set => SetProperty(ref activityName, value); }
    public bool IsDeleted { get => isDeleted; set => SetProperty(ref isDeleted, value); }
    public bool HasLimitedUnits
    {
        get => hasLimitedUnits;
        set
        {
            SetProperty(ref hasLimitedUnits, value);
            OnPropertyChanged(nameof(ImageSaturation));
        }
    }
    public ValidatableString RemainingUnitCount
    {
        get => remainingUnitCount; set
        {
            SetProperty(ref remainingUnitCount, value);
            OnPropertyChanged(nameof(ImageSaturation));
        }
    }
    /// <summary>
    /// Returns null both when units are unlimited and when the text does not parse, so callers
    /// cannot tell those cases apart; for example "12" gives 12 and "abc" gives null.
    /// </summary>
    public int? RemainingUnitCountAsInt
    {
        get
        {
            if (!HasLimitedUnits)
            {
                return null;
            }

            if (int.TryParse(RemainingUnitCount.Value, out int value))
            {
                return value;
            }

            return null;
        }
    }
    public float ImageSaturation // Working around XamlC and dodgy behaviour with "ImageSource.WithSaturation(x)".
    {
        // Returns 0 only for a limited activity whose count parses to zero or less, so "0" or "-3"
        // gives 0. A count of "5", an empty or unparsable text, or unlimited units all give 1.
        get => HasLimitedUnits && int.TryParse(RemainingUnitCount.Value, out int value) && value <= 0 ? 0 : 1f;
    }

    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            if (await DialogService.ShowModalOkCancelAsync(
                   title: Resources_Strings.EditMembership_ConfirmDeleteActivityTitle,
                   message: Resources_Strings.EditMembership_ConfirmDeleteActivityMessage,
                   okText: Resources_Strings.Generic_Delete,
                   cancelText: Resources_Strings.Generic_Cancel,
                   imageSource: ResourceHelper.GetImageSource(@"delete.png")) == OKCancelEnum.OK)
            {
                // Cancelling leaves IsDeleted unchanged; only confirmation sets the flag, and
                // nothing is removed here.
                IsDeleted = true;
            }
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    // Constructor
    public EditMembershipActivityViewModel() : base()
    {
        RemainingUnitCount.Validations.Add(new IsGreaterThanIntegerStringRule(0, true));

        // The RemainingUnitCount setter only fires when the whole object is replaced, so edits to
        // its Value are caught here to refresh ImageSaturation.
        RemainingUnitCount.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ValidatableObject<object>.Value))
            {
                OnPropertyChanged(nameof(ImageSaturation));
            }
        };
    }

    public bool ValidateAll()
    {
        // With unlimited units the count is not validated at all, so an empty or invalid leftover
        // value never blocks saving.
        return !HasLimitedUnits || RemainingUnitCount.Validate();
    }
}
