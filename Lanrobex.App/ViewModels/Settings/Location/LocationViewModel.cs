/*
 * Backs the page that creates or edits one location. InitializeAsync must run first: it stores the
 * optional id, sets insert mode, and either loads the saved values or sets defaults for a new
 * entry. Save validates the name, requires connectivity, writes the entity online and closes the
 * page. Delete and archive also need an existing id and connectivity, and they ask for
 * confirmation first. Each successful action records a ContentActionExEnum in Result, which the
 * caller that pushed the page compares against Unchanged.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.Extensions;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.Location;

public class LocationViewModel : ViewModelBase
{

    /// <summary>
    /// Null means a new location is being created. It is set only by InitializeAsync, and save,
    /// delete and archive use it to tell whether a stored record exists.
    /// </summary>
    private Guid? LocationId;
    /// <summary>
    /// Stays Unchanged unless a save, delete or archive toggle succeeds. A failed or cancelled
    /// action leaves the last successful value in place.
    /// </summary>
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;

    private bool isInsert;
    public bool IsInsert
    {
        get => isInsert;
        set => SetProperty(ref isInsert, value);
    }

    private ValidatableString address = new(true, false);
    public ValidatableString Address
    {
        get => address;
        set => SetProperty(ref address, value);
    }

    private ValidatableString name = new(true, false);

    public ValidatableString Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }
    private bool isEnabled = false;
    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }

    private bool isDefault = false;
    public bool IsDefault
    {
        get => isDefault;
        set => SetProperty(ref isDefault, value);
    }

    /// <summary>
    /// True only when InitializeAsync loaded an existing location.
    /// </summary>
    private bool showActions;
    public bool ShowActions
    {
        get => showActions;
        set => SetProperty(ref showActions, value);
    }
    /// <summary>
    /// Flips only the local flag; nothing is stored until SaveCommand runs.
    /// </summary>
    public ICommand ToggleIsDefaultCommand => new Command(() =>
    {
        IsDefault = !IsDefault;
    });
    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
        {
            IsBusy = true;
            try
            {
                // Only the name is checked (see ValidateAll). An invalid name stops the save with
                // a snackbar before any network call.
                if (ValidateAll() == false)
                {
                    DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                    return;
                }
                var isOnline = await ConnectivityService.AssertOnlineWithDialog();
                if (!isOnline)
                {
                    return;
                }
                // With an existing id, the stored entity is reloaded, so fields this page does not
                // edit keep their values. Otherwise a new entity is created with a fresh id, the
                // saved account's organisation and HasPendingInsert set.
                DatabaseEntities.OrganisationData.LocationEntity locationEntity;
                if (LocationId.HasValue)
                {
                    locationEntity = await OrganisationDataService.FindLocationAsync(LocationId.Value);
                }
                else
                {
                    var account = await AccountService.GetSavedAccountEntityAsync();
                    locationEntity = new DatabaseEntities.OrganisationData.LocationEntity
                    {
                        Id = Guid.NewGuid(),
                        OrganisationId = account.OrganisationId,
                        IsDeleted = false,
                        HasPendingUpdate = false,
                        HasPendingInsert = true
                    };
                }

                // In both cases the four edited fields overwrite whatever the entity held.
                locationEntity.Address = Address.Value;
                locationEntity.IsDefault = IsDefault;
                locationEntity.Name = Name.Value;
                locationEntity.IsEnabled = IsEnabled;

                var result = await OrganisationDataService.InsertOrUpdateLocationOnlineAsync(locationEntity);

                // On failure the server message is shown and the page stays open with Result
                // unchanged, so the user can try again.
                if (!result.Succeeded)
                {
                    await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_SaveFailed,
                        result.Message,
                        imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                    return;
                }

                // IsInsert was fixed by InitializeAsync from whether an id was given. Result is
                // set before popping, so its value is already final when the page closes.
                Result = IsInsert == true ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;
                await NavigationService.PopAsync(true);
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
    /// <summary>
    /// Runs only for an existing location, and only after connectivity is confirmed and the user
    /// accepts the delete dialog. A cancelled dialog leaves everything as it was.
    /// </summary>
    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
        {
            IsBusy = true;
            try
            {
                if (LocationId.HasValue == false)
                {
                    return;
                }
                var isOnline = await ConnectivityService.AssertOnlineWithDialog();
                if (!isOnline)
                {
                    return;
                }

                var response = await DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Location_ConfirmDeleteTitle,
                    Resources_Strings.Location_ConfirmDeleteMessage,
                    okText: Resources_Strings.Generic_Delete,
                    cancelText: Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("delete.png"),
                    okStyleEnum: ButtonStyleEnum.Delete);

                if (response == OKCancelEnum.OK)
                {
                    var result = await OrganisationDataService.DeleteLocationOnlineAsync(LocationId.Value);
                    // A refused delete shows the server message and keeps the page open.
                    if (!result.Succeeded)
                    {
                        await DialogService.ShowModalOkAsync(
                            Resources_Strings.Generic_DeleteForbidden,
                            result.Message,
                            imageSource: ResourceHelper.GetImageSource("fogg_fatal_error_3.png"));
                        return;
                    }

                    Result = ContentActionExEnum.Deleted;
                    await NavigationService.PopAsync(true);
                }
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
    /// <summary>
    /// Toggles the enabled state of an existing location on the server. The dialog text depends on
    /// the current state: an enabled location is offered archiving and a disabled one unarchiving.
    /// </summary>
    public ICommand ArchiveUnarchiveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            if (LocationId.HasValue == false)
            {
                return;
            }
            var isOnline = await ConnectivityService.AssertOnlineWithDialog();
            if (!isOnline)
            {
                return;
            }
            OKCancelEnum response;
            if (IsEnabled == true)
            {
                response = await DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Location_ConfirmDisableTitle,
                    Resources_Strings.Location_ConfirmDisableMessage,
                    okText: Resources_Strings.Generic_Archive,
                    cancelText: Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("archive.png"));
            }
            else
            {
                response = await DialogService.ShowModalOkCancelAsync(
                    Resources_Strings.Location_ConfirmEnableTitle,
                    Resources_Strings.Location_ConfirmEnableMessage,
                    okText: Resources_Strings.Generic_Unachive,
                    cancelText: Resources_Strings.Generic_Cancel,
                    imageSource: ResourceHelper.GetImageSource("archive_undo.png"));
            }
            if (response == OKCancelEnum.OK)
            {
                // Sends the opposite of the current flag, e.g. IsEnabled true sends false. The
                // local flag flips only after the server call succeeds, so on failure it still
                // matches the stored state.
                var result = await OrganisationDataService.UpdateLocationIsEnabledOnlineAsync(LocationId.Value, !IsEnabled);
                if (result.Succeeded == false)
                {
                    DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled + " : " + result.Message);
                    return;
                }
                // The page stays open after archiving. Result becomes Updated, so the list reloads
                // once this page is closed.
                Result = ContentActionExEnum.Updated;
                IsEnabled = !IsEnabled;
            }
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

    public LocationViewModel()
    {

        // Each call builds a fresh LocationDto from the current Name.Value, so whenever the rule
        // invokes it, the data annotations check the text the field holds at that moment.
        Func<ValidationContext> validationContextFct = () =>
        {
            var locationDto = new LocationDto
            {
                Name = Name.Value
            };
            return new ValidationContext(locationDto)
            {
                MemberName = nameof(LocationDto.Name),
                DisplayName = Resources_Strings.Location_Name
            };
        };
        Name.Validations.Add(new DataAnnotationValidationRule<string>(validationContextFct));
    }

    /// <summary>
    /// Address has no rules attached here, so only the name can block a save.
    /// </summary>
    public bool ValidateAll()
    {
        return Name.Validate();
    }

    /// <summary>
    /// Must run before any command so that LocationId and IsInsert are set. The inner catch hands
    /// any error, including a missing location, to ExceptionService, and the outer finally clears
    /// IsBusy afterwards.
    /// </summary>
    public async Task InitializeAsync(Guid? locationId)
    {
        IsBusy = true;
        try
        {
            try
            {
                LocationId = locationId;
                IsInsert = locationId.HasValue == false;
                if (locationId.HasValue)
                {
                    var location = await OrganisationDataService.FindLocationAsync(locationId.Value);
                    if (location == null)
                    {
                        // Thrown when the id matches no stored location. It is caught just below,
                        // so the fields are never filled from a record.
                        throw new ApplicationDataException($"No location found with id = '{locationId:D}'");
                    }
                    Name.Value = location.Name;
                    Address.Value = location.Address;
                    IsDefault = location.IsDefault;
                    ShowActions = true;
                    IsEnabled = location.IsEnabled;
                }
                else
                {
                    // A new location starts enabled and without delete or archive actions.
                    ShowActions = false;
                    IsEnabled = true;
                }

            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        }
        finally
        {
            IsBusy = false;
        }

    }
}
