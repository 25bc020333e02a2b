/*
 * Backs the reset-data confirmation popup, which enables its reset action only after the user
 * types the confirmation word. Typing updates IsConfirmationPhraseValid through a handler on the
 * phrase's Value. Each button stores a ResetDataResultEnum in ResultEnum before closing all
 * popups.
 */
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.MyData;

public class PopUpResetDataViewModel : ViewModelBase
{
    public enum ResetDataResultEnum
    {
        Canceled,
        Confirmed
    }
    /// <summary>
    /// Holds Canceled, the enum's first member, until a button sets it.
    /// </summary>
    public ResetDataResultEnum ResultEnum;
    public string MyData_ResetDataConfirmationPhrase => string.Format(Resources_Strings.MyData_ResetDataConfirmationPhraseFormat, Resources_Strings.MyData_ResetDataConfirmWord);
    public ValidatableString confirmationPhrase = new(required: true);

    public ValidatableString ConfirmationPhrase
    {
        get => confirmationPhrase;
        set
        {
            SetProperty(ref confirmationPhrase, value);
            RefreshIsTextValid();
        }
    }
    public PopUpResetDataViewModel()
    {

        // The handler is attached to the instance created by the field initializer and reacts only
        // to changes of Value.
        confirmationPhrase.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ValidatableString.Value))
            {
                RefreshIsTextValid();
            }
        };

    }
    private void RefreshIsTextValid()
    {
        // Compares without regard to case by upper-casing both sides, so typing the word in
        // lowercase matches. A null Value yields null, which never equals the word, so the phrase
        // counts as invalid.
        IsConfirmationPhraseValid = confirmationPhrase.Value?.ToUpper() == Resources_Strings.MyData_ResetDataConfirmWord.ToUpper();
        ResetCommand.NotifyCanExecuteChanged();
    }
    public string DeletePhraseLabel => string.Format(Resources_Strings.DeleteAccount_DeletePhraseLabel, Resources_Strings.MyData_ResetDataConfirmWord);

    public bool isConfirmationPhraseValid = false;

    public bool IsConfirmationPhraseValid
    {
        get => isConfirmationPhraseValid;
        set => SetProperty(ref isConfirmationPhraseValid, value);
    }
    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {

        try
        {
            ResultEnum = ResetDataResultEnum.Canceled;
            await NavigationService.PopAllPopupsAsync(true);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }


    });

    public AsyncRelayCommand ResetCommand => new(async () =>
    {
        try
        {
            ResultEnum = ResetDataResultEnum.Confirmed;
            // Sets Confirmed before popping, and pops with false where the cancel command passes
            // true.
            await NavigationService.PopAllPopupsAsync(false);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }


    });
}
