/*
 * Edits the message text for one closure reason, starting from the organisation's active message
 * or from the reason's default format. InitializeAsync must run first: it loads the reason, looks
 * up its active message, and fills ClosureMessageId, the label, the editable text and the default
 * text. SaveCommand validates the text against ClosureMessageDto annotations, then updates the
 * found message or creates a new one. It stores the message locally rather than online, sets
 * Result and pops the page. ViewVariablesCommand opens the popup listing placeholders and waits
 * until it closes.
 */
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.ClosureMessage;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.ViewModels.Settings.ClosureMessage;

public class ClosureMessageViewModel : ViewModelBase
{
    private ValidatableString messageFormat = new ValidatableString();
    
    /// <summary>
    /// Null when the reason has no active message, which makes the next save an insert.
    /// </summary>
    private Guid? ClosureMessageId = null;
    /// <summary>
    /// Set by InitializeAsync and copied onto a newly created message.
    /// </summary>
    private Guid ClosureReasonId;
    
    private string defaultMessageFormat;
    public ValidatableString MessageFormat
    {
        get => messageFormat;
        set 
        {
            SetProperty(ref messageFormat, value);
        }
    }
    
    public string DefaultMessageFormat
    {
        get => defaultMessageFormat;
        set 
        {
            SetProperty(ref defaultMessageFormat, value);
        }
    }
    
    private string closureReasonLabel;

    public string ClosureReasonLabel
    {
        get => closureReasonLabel;
        set 
        {
            SetProperty(ref closureReasonLabel, value);
        }
    }
    
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;
    
    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {

            if (!ValidateAll())
            {
                this.DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }
            
            ClosureMessageEntity? closureMessageEntity; 
            if (ClosureMessageId != null)
            {
                closureMessageEntity = await OrganisationDataService.FindClosureMessageAsync(ClosureMessageId.Value);
                // Flags the existing row as having a pending update, the counterpart of
                // HasPendingInsert on a new row.
                closureMessageEntity.HasPendingUpdate = true;                
            }
            else
            {
                var savedAccount = await AccountService.GetSavedAccountEntityAsync();

                // A new message is created enabled and linked to the reason and to the saved
                // account's organisation.
                closureMessageEntity = new ClosureMessageEntity
                {
                    Id = Guid.NewGuid(),
                    ClosureReasonId = ClosureReasonId,
                    OrganisationId = savedAccount.OrganisationId,
                    IsDeleted = false,
                    IsEnabled = true,
                    HasPendingUpdate = false, 
                    HasPendingInsert = true
                };
            }
            
            closureMessageEntity.MessageFormat = MessageFormat.Value;
            
            // The save is local and returns only a success flag, so on failure a generic error
            // text is shown instead of a server message.
            var saveResult = await OrganisationDataService.InsertOrUpdateClosureMessageLocallyAsync(closureMessageEntity);

            if (!saveResult)
            {
                await DialogService.ShowModalOkAsync(Resources_Strings.Generic_SaveFailed, Resources_Strings.Generic_ErrorMessage, null
                    , null, ResourceHelper.GetImageSource("fogg_fatal_error_3.png"), ButtonStyleEnum.Normal, true);
                return;
            }

            // Inserted or Updated follows whether an active message existed when the page was
            // initialized.
            Result = ClosureMessageId != null ? ContentActionExEnum.Updated : ContentActionExEnum.Inserted;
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
    
    public ICommand ViewVariablesCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            var popup = new _PopupVariableList();
            await NavigationService.PushPopupAsync(popup, true);
            // IsBusy stays true until the popup closes.
            await popup.PopupClosedTask; // Attendre la fermeture du popup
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
    
    public ClosureMessageViewModel()
    {
        // The context is rebuilt on each validation from the current messageFormat.Value, so
        // ClosureMessageDto's annotations always check the latest text.
        Func<ValidationContext> messageFormatValidationContextProvider = () => new ValidationContext(new ClosureMessageDto()
        {
            MessageFormat = messageFormat.Value,
        })
        {
            MemberName = nameof(ClosureMessageDto.MessageFormat),
            DisplayName = Resources_Strings.FieldLabel_ClosureMessage_MessageFormat
        };
        
        MessageFormat.Validations.Add(new DataAnnotationValidationRule<string?>(messageFormatValidationContextProvider));
    }
    
    public bool ValidateAll()
    {
        return MessageFormat.Validate();
    }

    public async Task InitializeAsync( Guid closureReasonId)
    {
        IsBusy = true;

        try
        {
            // Get closure reason
            var closureReason = await ReferenceDataService.FindClosureReasonAsync(closureReasonId);
            if (closureReason == null)
            {
                // Thrown inside the try, so ExceptionService handles it, and the fields stay
                // unset.
                throw new ApplicationDataException($"No closureReason found with id = '{closureReasonId:D}'");
            }
            
            // Get closure message
            var closureMessageEntity = await OrganisationDataService.GetClosureMessageActiveByReasonIdAsync(closureReasonId);
            
            // Init viewmodel properties
            this.ClosureReasonId = closureReasonId;
            
            this.ClosureMessageId = closureMessageEntity?.Id;
            this.ClosureReasonLabel = closureReason.GetLabel();
            // Without a saved message the editor starts from the reason's default; for example, an
            // unedited reason shows the same text in MessageFormat and DefaultMessageFormat.
            this.MessageFormat.Value = closureMessageEntity?.MessageFormat ?? closureReason.GetDefaultMessageFormat();
            this.DefaultMessageFormat = closureReason.GetDefaultMessageFormat();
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
