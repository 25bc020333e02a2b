/*
 * Backs the page that creates, edits, deletes, archives or unarchives one activity.
 * InitializeAsync must run first: it stores the id and sets IsInsert when the id is null. For an
 * existing activity it also loads the name and enabled flag and shows the action buttons.
 * SaveCommand validates the name through a data-annotation rule on ActivityDto, checks
 * connectivity, then saves a new or updated entity online. DeleteCommand asks the server whether
 * deletion is allowed before asking the user. A successful action records ResultActivityId and
 * Result for the caller; save and delete also pop the page, while archive or unarchive stays on
 * it.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.Activity;

public class ActivityViewModel : ViewModelBase
{
    /// <summary>
    /// Wraps the entered name together with its validation rules; the constructor adds its single
    /// rule.
    /// </summary>
    private ValidatableString name = new ValidatableString();

    /// <summary>
    /// Null means a new activity; only InitializeAsync sets it.
    /// </summary>
    private Guid? ActivityId = null;
    private bool isInsert;
    private bool isEnabled;
    private bool showActions;

    /// <summary>
    /// Id of the activity that was saved, deleted or toggled; it stays null until one of those
    /// succeeds.
    /// </summary>
    public Guid? ResultActivityId { get; private set; }
    public bool IsInsert
    {
        get => isInsert;
        set { SetProperty(ref isInsert, value); }
    }
    
    
    public ValidatableString Name
    {
        get => name;
        set { SetProperty(ref name, value); }
    }

    public bool IsEnabled
    {
        get => isEnabled;
        set { SetProperty(ref isEnabled, value); }
    }

    public bool ShowActions
    {
        get => showActions;
        set { SetProperty(ref showActions, value); }
    }

    
    
    
    /// <summary>
    /// Outcome read by ActivityListViewModel after the page returns; the list reloads for anything
    /// other than Unchanged.
    /// </summary>
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;
    
    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {

            // Validation runs before the connectivity check, so an invalid name is reported even
            // when offline.
            if (!ValidateAll())
            {
                this.DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }
            
            // Writes go straight to the server, so nothing is saved while offline.
            if (!await this.ConnectivityService.AssertOnlineWithDialog())
                return;

            ActivityEntity? activityEntity; 
            if (ActivityId != null)
            {
                // The stored entity is reloaded, so fields other than Name and IsEnabled keep
                // their stored values.
                activityEntity = await OrganisationDataService.FindActivityAsync(ActivityId.Value);
            }
            else
            {
                var savedAccount = await AccountService.GetSavedAccountEntityAsync();

                // A new entity gets its id on the client and the organisation of the saved
                // account, and is flagged with HasPendingInsert.
                activityEntity = new ActivityEntity
                {
                    Id = Guid.NewGuid(),
                    OrganisationId = savedAccount.OrganisationId,
                    IsDeleted = false,
                    HasPendingUpdate = false,
                    HasPendingInsert = true
                };
            }
            
            activityEntity.Name = Name.Value;
            activityEntity.IsEnabled = IsEnabled;
            var saveResult = await OrganisationDataService.InsertOrUpdateActivityOnlineAsync(activityEntity);

            if (!saveResult.Succeeded)
            {
                // On failure the page stays open with the entered values and Result stays
                // unchanged; the server's message is shown.
                await DialogService.ShowModalOkAsync(Resources_Strings.Generic_SaveFailed, saveResult.Message, null
                    , null, ResourceHelper.GetImageSource("fogg_fatal_error_3.png"), ButtonStyleEnum.Normal, true);
                return;
            }
            
            this.ResultActivityId =  activityEntity.Id;

            // IsInsert, set from the id in InitializeAsync, decides between Inserted and Updated.
            Result = IsInsert ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;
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
    
    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            // There is nothing to delete for an activity that was never saved.
            if (ActivityId == null)
                return;
            
            if (!await this.ConnectivityService.AssertOnlineWithDialog())
                return;
            
            // The server-side check runs before the confirmation dialog, so the user is never
            // asked to confirm a deletion that would be refused; its Message gives the reason.
            var canDeleteResult = await OrganisationDataService.CanDeleteActivityOnlineAsync(ActivityId.Value);

            if (!canDeleteResult.Succeeded)
            {
                await DialogService.ShowModalOkAsync(
                    Resources_Strings.Generic_DeleteForbidden,
                    canDeleteResult.Message,
                    null,
                    null,
                    ResourceHelper.GetImageSource("undraw_notify_re_65on.png"),
                    ButtonStyleEnum.Normal,
                    true);
                return;
            }

            
            var userConfirm = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Activity_ConfirmDeleteTitle,
                Resources_Strings.Activity_ConfirmDeleteMessage, null, null, Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel,
                ResourceHelper.GetImageSource("delete.png"),ButtonStyleEnum.Delete
                );
            
            // Cancel leaves the activity untouched and the page open.
            if(userConfirm == OKCancelEnum.OK)
            {
                var deleteResult = await OrganisationDataService.DeleteActivityOnlineAsync(ActivityId.Value);

                if (!deleteResult.Succeeded)
                {
                    // A failed delete shows only a snack bar and keeps the page open with Result
                    // unchanged.
                    this.DialogService.ShowSnackBar(Resources_Strings.Error_CannotDelete+" : "+deleteResult.Message);

                    return;
                }
                
                this.ResultActivityId = ActivityId.Value;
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

    public ICommand ArchiveUnarchiveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            if (ActivityId == null)
                return;
            
            if (!await this.ConnectivityService.AssertOnlineWithDialog())
                return;

            OKCancelEnum userConfirm;
            // The dialog wording follows the current state: an enabled activity is offered for
            // archiving, a disabled one for unarchiving.
            if (IsEnabled == true)
            {
                userConfirm = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Activity_ConfirmDisableTitle,
                    Resources_Strings.Activity_ConfirmDisableMessage, null, null, Resources_Strings.Generic_Archive,
                    Resources_Strings.Generic_Cancel,
                    ResourceHelper.GetImageSource("archive.png"),ButtonStyleEnum.Normal
                );
            }
            else
            {
                userConfirm = await DialogService.ShowModalOkCancelAsync(Resources_Strings.Activity_ConfirmEnableTitle,
                    Resources_Strings.Activity_ConfirmEnableMessage, null, null, Resources_Strings.Generic_Unachive,
                    Resources_Strings.Generic_Cancel,
                    ResourceHelper.GetImageSource("archive_undo.png"),ButtonStyleEnum.Normal
                );
            }
            if(userConfirm == OKCancelEnum.OK)
            {
                // Sends the opposite of the current flag; for example, IsEnabled true sends false.
                var updateResult = await OrganisationDataService.UpdateActivityIsEnabledOnlineAsync(ActivityId.Value, !IsEnabled);

                if (!updateResult.Succeeded)
                {
                    this.DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled+" : "+updateResult.Message);

                    return;
                }
                
                this.ResultActivityId = ActivityId.Value;

                Result = ContentActionExEnum.Updated;
                // The local flag flips only after the server accepts the change. The page stays
                // open, so running the command again reverses it with the other dialog.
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
    
    public ActivityViewModel()
    {
        // The context is built on each validation from the current name.Value, so the rule checks
        // ActivityDto's annotations on Name against the latest text; DisplayName supplies the
        // localized field label.
        Func<ValidationContext> nameValidationContextProvider = () => new ValidationContext(new Application.Responses.OrganisationData.ActivityDto
        {
            Name = name.Value,
        })
        {
            MemberName = nameof(Application.Responses.OrganisationData.ActivityDto.Name),
            DisplayName = Resources_Strings.Activity_Name
        };
        
        Name.Validations.Add(new DataAnnotationValidationRule<string?>(nameValidationContextProvider));
    }
    
    public bool ValidateAll()
    {
        // Only the name has rules, so this is the validity of the whole form.
        return Name.Validate();
    }
    
    public async Task InitializeAsync(Guid? activityId)
    {
        IsBusy = true;
        
        try
        {
            this.ActivityId = activityId;
            // Fixes insert or update mode for the page's lifetime; SaveCommand reads it when
            // setting Result.
            this.IsInsert = activityId == null;
            
            
            if (activityId != null)
            {
                var activityEntity = await OrganisationDataService.FindActivityAsync(activityId.Value);

                if (activityEntity == null)
                {
                    // Thrown inside the try, so ExceptionService handles it, and the fields keep
                    // their defaults.
                    throw new ApplicationDataException($"No activity found with id = '{activityId.Value:D}'");
                }
    
               
                Name.Value = activityEntity.Name;
                ShowActions = true;
                IsEnabled = activityEntity.IsEnabled;
                
                return;
            }
            
            // A new activity starts enabled and without the delete and archive actions.
            ShowActions = false;
            IsEnabled = true;

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }

    }
}
