/*
 * Backs the page that creates or edits one payment mode and that can delete the mode or toggle
 * whether it is enabled. InitializeAsync must run first: it records the id, sets IsInsert and
 * either loads the stored values into the fields or applies new-record defaults. SaveCommand
 * validates, requires connectivity, then fetches the existing entity or builds a new one, copies
 * the fields onto it and saves online. Delete and archive act only on the stored id. Each
 * successful action sets Result, and save and delete then pop the page.
 */
using Lanrobex.App.Services.Validations;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Dialog;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Account;

namespace Lanrobex.App.ViewModels.Settings.PaymentMode;

public class PaymentModeViewModel : ViewModelBase
{
    /// <summary>
    /// Null means a new payment mode. It is set only by InitializeAsync and read by every command.
    /// </summary>
    private Guid? PaymentModeId;

    private bool isInsert;
    public bool IsInsert
    {
        get => isInsert;
        set => SetProperty(ref isInsert, value);
    }

    /// <summary>
    /// Remark, PaymentInstructions and Name start out empty and marked required. The constructor
    /// adds a data annotation rule to Name only.
    /// </summary>
    private ValidatableString remark = new(required: true);
    public ValidatableString Remark
    {
        get => remark;
        set => SetProperty(ref remark, value);
    }

    private ValidatableString paymentInstructions = new(required: true);
    public ValidatableString PaymentInstructions
    {
        get => paymentInstructions;
        set => SetProperty(ref paymentInstructions, value);
    }

    private ValidatableString name = new(required: true);
    public ValidatableString Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }


    private bool isEnabled;
    public bool IsEnabled
    {
        get => isEnabled;
        set => SetProperty(ref isEnabled, value);
    }

    private bool isDefault;
    public bool IsDefault
    {
        get => isDefault;
        set => SetProperty(ref isDefault, value);
    }

    /// <summary>
    /// Set to true only when an existing mode is loaded, and false for a new record.
    /// </summary>
    private bool showActions;
    public bool ShowActions
    {
        get => showActions;
        set => SetProperty(ref showActions, value);
    }

    /// <summary>
    /// Flips the local flag only. Nothing is stored until SaveCommand runs.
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
            // A failed check stops here with a snackbar, before any connectivity or data call.
            if (!ValidateAll())
            {
                DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }
            // Returning inside try still runs finally, so IsBusy is cleared on every early exit.
            if (!await ConnectivityService.AssertOnlineWithDialog()) return;

            DatabaseEntities.OrganisationData.PaymentModeEntity toSave;
            if (PaymentModeId != null)
            {
                // Editing starts from the stored entity, so only the five fields below change. Its
                // id, organisation and pending flags stay as loaded.
                toSave = await OrganisationDataService.FindPaymentModeAsync(PaymentModeId.Value);
            }
            else
            {
                // A new entity gets a fresh Guid, the saved account's organisation and a pending
                // insert flag.
                var accountEntity = await AccountService.GetSavedAccountEntityAsync();
                toSave = new DatabaseEntities.OrganisationData.PaymentModeEntity()
                {
                    Id = Guid.NewGuid(),
                    OrganisationId = accountEntity.OrganisationId,
                    IsDeleted = false,
                    HasPendingUpdate = false,
                    HasPendingInsert = true,
                };
            }
            toSave.PaymentInstructions = PaymentInstructions!.Value;
            toSave.Remark = this.Remark.Value;
            toSave.IsDefault = this.IsDefault;
            toSave.Name = Name!.Value;
            toSave.IsEnabled = this.IsEnabled;

            var result = await OrganisationDataService.InsertOrUpdatePaymentModeOnlineAsync(toSave);

            // On failure the server message is shown and the page stays open, with Result left
            // unchanged.
            if (!result.Succeeded)
            {
                await DialogService.ShowModalOkAsync(
                   Resources_Strings.Generic_SaveFailed,
                   result.Message,
                   null,
                   null,
                   ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                   ButtonStyleEnum.Normal,
                   true);
                return;
            }
            // IsInsert, set in InitializeAsync, decides between Inserted and Updated.
            Result = IsInsert ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;
            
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

    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;
        try
        {
            // Deleting needs a stored id, so for an unsaved mode this command does nothing.
            if (PaymentModeId == null) return;
            if (!await ConnectivityService.AssertOnlineWithDialog()) return;
            // Cancelling the confirmation leaves everything as it was.
            if (await DialogService.ShowModalOkCancelAsync(
               Resources_Strings.PaymentMode_ConfirmDeleteTitle,
               Resources_Strings.PaymentMode_ConfirmDeleteMessage,
               null,
               null,
               Resources_Strings.Generic_Delete,
               Resources_Strings.Generic_Cancel,
               ResourceHelper.GetImageSource("delete.png")) == OKCancelEnum.OK)
            {
                var result = await this.OrganisationDataService.DeletePaymentModeOnlineAsync(PaymentModeId.Value);

                if (!result.Succeeded)
                {
                    await DialogService.ShowModalOkAsync(
                        Resources_Strings.Generic_DeleteForbidden,
                     result.Message,
                     null,
                     null,
                     ResourceHelper.GetImageSource("fogg_fatal_error_3.png"),
                     ButtonStyleEnum.Normal,
                     true);
                    return;
                }

                // Result becomes Deleted only after the online delete succeeded, and then the page
                // closes.
                Result = ContentActionExEnum.Deleted;
                
                await NavigationService.PopAsync();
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
            if (PaymentModeId == null) return;
            if (!await ConnectivityService.AssertOnlineWithDialog()) return;
            // The dialog offers archiving when the mode is enabled and unarchiving when it is not.
            var response = IsEnabled
                ? await DialogService.ShowModalOkCancelAsync(
                   Resources_Strings.PaymentMode_ConfirmDisableTitle,
                   Resources_Strings.PaymentMode_ConfirmDisableMessage,
                   null,
                   null,
                   Resources_Strings.Generic_Archive,
                   Resources_Strings.Generic_Cancel,
                   ResourceHelper.GetImageSource("archive.png"),
                   ButtonStyleEnum.Normal)
                : await DialogService.ShowModalOkCancelAsync(
                   Resources_Strings.PaymentMode_ConfirmEnableTitle,
                   Resources_Strings.PaymentMode_ConfirmEnableMessage,
                   null,
                   null,
                   Resources_Strings.Generic_Unachive,
                   Resources_Strings.Generic_Cancel,
                   ResourceHelper.GetImageSource("archive_undo.png"),
                   ButtonStyleEnum.Normal);
            if (response == OKCancelEnum.OK)
            {
                // The new value sent is the negation of the current flag. IsEnabled is flipped
                // locally only after the server accepts it, so a failure leaves the page showing
                // the stored state.
                var result = await this.OrganisationDataService.UpdatePaymentModeIsEnabledOnlineAsync(PaymentModeId.Value, !this.IsEnabled);

                if (!result.Succeeded)
                {
                    DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled + " : " + result.Message);
                    return;
                }

                // Unlike save and delete, the page stays open after toggling; Result Updated
                // records the change.
                Result = ContentActionExEnum.Updated;
                
                this.IsEnabled = !this.IsEnabled;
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
    /// Starts as Unchanged and is set only by a successful save, delete or enable toggle.
    /// </summary>
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;

    public PaymentModeViewModel()
    {
        // The context is rebuilt on each validation from the field's current value, so the data
        // annotations on PaymentModeDto.Name check what was typed and report errors under the
        // localized field name.
        Func<ValidationContext> context = () => new ValidationContext(new PaymentModeDto() { Name = name.Value })
        {
            MemberName = nameof(PaymentModeDto.Name),
            DisplayName = Resources_Strings.PaymentMode_Name,
        };
        Name.Validations.Add(new DataAnnotationValidationRule<string>(context));
    }

    /// <summary>
    /// Only Name is validated here.
    /// </summary>
    public bool ValidateAll()
    {
        return
            Name.Validate();
    }

    public async Task InitializeAsync(Guid? paymentModeId)
    {
        IsBusy = true;
        try
        {
            PaymentModeId = paymentModeId;
            // IsInsert is set before loading, so a failed lookup still leaves the page in edit
            // mode for that id.
            IsInsert = paymentModeId == null;
            if (paymentModeId != null)
            {
                //update
                var paymentMode = await OrganisationDataService.FindPaymentModeAsync(paymentModeId.Value)
                    ?? throw new ApplicationDataException($"No paymentMode found with id = '{paymentModeId.Value:D}'");

                Name.Value = paymentMode.Name;
                PaymentInstructions.Value = paymentMode.PaymentInstructions;
                Remark.Value = paymentMode.Remark;
                IsDefault = paymentMode.IsDefault;
                ShowActions = true;
                IsEnabled = paymentMode.IsEnabled;
            }
            else
            {
                //new
                ShowActions = false;
                // New modes start enabled. ShowActions stays false and IsDefault keeps its false
                // default.
                IsEnabled = true;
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
    }

}
