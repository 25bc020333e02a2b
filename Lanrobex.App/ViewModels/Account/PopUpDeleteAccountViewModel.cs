/*
 * Backs a confirmation popup for deleting the account: the delete choice is treated as valid only
 * once the user has typed the word in GOODBYE. Changes to the phrase's Value re-run that check,
 * and IsConfirmationPhraseValid exposes the result. Both commands store a ResultEnum for the
 * caller and then close all popups.
 */
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Account;
using Lanrobex.App.ViewModels.Base;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.Application.Resources;
using Sentry;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Account;

public class PopUpDeleteAccountViewModel : ViewModelBase
{
    /// <summary>
    /// Set by whichever command ran. The caller reads it after the popups have closed.
    /// </summary>
    public DeleteAccountResultEnum ResultEnum;
    public const string GOODBYE = "GOODBYE";

    #region Fields
    public ValidatableString confirmationPhrase = new ValidatableString(true);
    public bool isConfirmationPhraseValid = false;
    #endregion

    #region Params
    public ValidatableString ConfirmationPhrase
    {
        get => confirmationPhrase;
        set
        {
            SetProperty(ref confirmationPhrase, value);

            RefreshIsTextValid();
        }
    }

    public bool IsConfirmationPhraseValid
    {
        get => isConfirmationPhraseValid;
        set => SetProperty(ref isConfirmationPhraseValid, value);
    }
    #endregion

    #region Commands
    public ICommand CancelCommand { get => new AsyncRelayCommand(async () => { try { ResultEnum = DeleteAccountResultEnum.Canceled; await NavigationService.PopAllPopupsAsync(true); } catch (Exception ex) { await ExceptionService.HandleExceptionAsync(ex); } }); }
    public AsyncRelayCommand DeleteCommand { get => new AsyncRelayCommand(async () => { try { ResultEnum = DeleteAccountResultEnum.Confirmed; await NavigationService.PopAllPopupsAsync(false); } catch (Exception ex) { await ExceptionService.HandleExceptionAsync(ex); } }); }

    #endregion

    #region Constructors

    public PopUpDeleteAccountViewModel()
    {
        // The constructor listens to the ValidatableString's own Value changes, because typing
        // changes the field's contents and never calls the ConfirmationPhrase setter.
        confirmationPhrase.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ValidatableString.Value))
            {
                RefreshIsTextValid();
            }
        };
    }
    #endregion

    #region Methods

    private void RefreshIsTextValid()
    {
        // The match ignores case, so "goodbye" passes. A null Value never equals the phrase, so
        // the flag stays false.
        IsConfirmationPhraseValid = confirmationPhrase.Value?.ToUpper() == PopUpDeleteAccountViewModel.GOODBYE.ToUpper();

        DeleteCommand.NotifyCanExecuteChanged();
    }
    #endregion

    #region Getters
    /// <summary>
    /// The required word is inserted into the localized label, so the prompt and the check use the
    /// same constant.
    /// </summary>
    public string DeletePhraseLabel { get => string.Format(Resources_Strings.DeleteAccount_DeletePhraseLabel, GOODBYE); }
    #endregion

    public enum DeleteAccountResultEnum
    {
        Canceled = 0,
        Confirmed = 1
    }
}
