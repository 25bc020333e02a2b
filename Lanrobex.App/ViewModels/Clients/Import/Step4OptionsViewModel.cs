/*
 * Drives the options step of the client import: InitializeAsync asks the import service to prepare
 * the file with its mapped columns, keeps the result and exposes how many clients it would create,
 * update and delete. ValidateAllAsync requires the typed deletion word and asks, once per prepared
 * file, whether differing unit counts may be updated; GetImportOptions copies the three flags and
 * that answer as a plain bool.
 */
using Lanrobex.App.Services.Import;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Import;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    /// <summary>
    /// Step 4 of the import: what the file would create, update and delete, and the options the user chooses.
    /// </summary>
    public class Step4OptionsViewModel : ViewModelBase
    {
        /// <summary>
        /// Values attached to the dialog buttons and read back as the user's choice.
        /// </summary>
        private enum UnitCountChoice { Yes, No, ViewDifferences }

        private PrepareImportResult prepareImportResult;
        /// <summary>
        /// Inserting and updating start enabled and deleting starts disabled, so deletion has to be
        /// turned on explicitly.
        /// </summary>
        private bool insertClients = true;
        private bool updateClients = true;
        private bool deleteClients;
        /// <summary>
        /// Null means not asked yet or nothing to ask; true or false is the user's answer for the
        /// current prepared file.
        /// </summary>
        private bool? isUpdateUnitCountConfirmed;

        public bool InsertClients
        {
            get => insertClients;
            set => SetProperty(ref insertClients, value);
        }

        public bool UpdateClients
        {
            get => updateClients;
            set => SetProperty(ref updateClients, value);
        }

        public bool DeleteClients
        {
            get => deleteClients;
            set => SetProperty(ref deleteClients, value);
        }

        /// <summary>
        /// The word the user types to confirm the deletion of the clients missing from the file.
        /// </summary>
        public ValidatableString DeleteConfirmation { get; } = new ValidatableString();

        public int CreateClientCount => prepareImportResult?.CreateClients.Count ?? 0;

        public int UpdateClientCount => prepareImportResult?.UpdateClients.Count ?? 0;

        public int DeleteClientCount => prepareImportResult?.DeleteClients.Count ?? 0;

        public async Task InitializeAsync(FileResult file, List<AssociatedColumn> associatedColumns)
        {
            IsBusy = true;
            try
            {
                // If preparation throws, the earlier result and answers stay, while the finally
                // block still marks the step initialized.
                prepareImportResult = await ImportService.PrepareImportAsync(file, associatedColumns);
                // A new file may have different unit counts, so the earlier answer is dropped and
                // the question is asked again on validation.
                isUpdateUnitCountConfirmed = null;
                DeleteConfirmation.Value = null;

                // The counts are computed from the result, so bindings have to be told explicitly.
                OnPropertyChanged(nameof(CreateClientCount));
                OnPropertyChanged(nameof(UpdateClientCount));
                OnPropertyChanged(nameof(DeleteClientCount));
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        public PrepareImportResult GetPrepareImportResult() => prepareImportResult;

        /// <summary>
        /// A null answer, whether never asked or with no differences, is sent as false.
        /// </summary>
        public ImportOptions GetImportOptions() => new ImportOptions
        {
            InsertClients = InsertClients,
            UpdateClients = UpdateClients,
            DeleteClients = DeleteClients,
            IsUpdateUnitCountConfirmed = isUpdateUnitCountConfirmed == true
        };

        public async Task<bool> ValidateAllAsync()
        {
            // The typed word is trimmed and compared ignoring case in the current culture, so
            // padded input matches; a null value never matches.
            if (DeleteClients && !string.Equals(DeleteConfirmation.Value?.Trim(), Resources_Strings.Import_Step4_Delete_Confirm_Word, StringComparison.CurrentCultureIgnoreCase))
            {
                DialogService.ShowSnackBar(Resources_Strings.Import_Step4_Delete_Warning);
                return false;
            }

            // Asked only while no answer is stored, so after Yes or No later validations pass
            // straight through this block.
            if (UpdateClients && isUpdateUnitCountConfirmed == null)
            {
                var differences = await UnitCountDifferencesViewModel.CreateFromPrepareImportResultAsync(prepareImportResult);
                // With no differing items nothing is asked and the answer stays null.
                if (differences.ItemCount > 0)
                {
                    switch (await AskUpdateUnitCountAsync(differences))
                    {
                        case UnitCountChoice.Yes:
                            isUpdateUnitCountConfirmed = true;
                            break;
                        case UnitCountChoice.No:
                            isUpdateUnitCountConfirmed = false;
                            break;
                        case UnitCountChoice.ViewDifferences:
                            // After showing the differences validation fails with the answer still
                            // null, so the question comes back on the next attempt.
                            await NavigationService.PushAsync(new UnitCountDifferencesPage(differences));
                            return false;
                        // Reached when the dialog returns no choice, such as on cancel.
                        default:
                            DialogService.ShowSnackBar(Resources_Strings.Import_Error_ChooseWhetherUnitCountsShouldBeUpdated);
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Asks whether the remaining unit counts found in the file replace those of the app; null when the user cancels.
        /// </summary>
        private async Task<UnitCountChoice?> AskUpdateUnitCountAsync(UnitCountDifferencesViewModel differences)
        {
            // With three differing items the plural texts are used and the first sentence is
            // formatted with 3; with one item the singular ones.
            var isPlural = differences.ItemCount > 1;
            var message = string.Format(isPlural ? Resources_Strings.Import_Step4_UpdateWarningUnitCount_Description1_PluralFormat : Resources_Strings.Import_Step4_UpdateWarningUnitCount_Description1_SingularFormat, differences.ItemCount)
                          + Environment.NewLine + Environment.NewLine
                          + (isPlural ? Resources_Strings.Import_Step4_UpdateWarningUnitCount_Description2_Plural : Resources_Strings.Import_Step4_UpdateWarningUnitCount_Description2_Singular);

            var choice = await DialogService.ShowModalMultipleButtonsAsync(Resources_Strings.Import_Step4_UpdateWarningUnitCount_Title, message,
            [
                new PopupButtonViewModel(isPlural ? Resources_Strings.Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Plural : Resources_Strings.Import_Step4_UpdateWarningUnitCount_ButtonTextYes_Singular, UnitCountChoice.Yes),
                new PopupButtonViewModel(isPlural ? Resources_Strings.Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Plural : Resources_Strings.Import_Step4_UpdateWarningUnitCount_ButtonTextNo_Singular, UnitCountChoice.No),
                new PopupButtonViewModel(Resources_Strings.Import_Step4_UpdateWarningUnitCount_ButtonTextViewDifferences, UnitCountChoice.ViewDifferences),
            ]);

            // Anything that is not a boxed UnitCountChoice, null included, becomes null and falls
            // to the caller's default case.
            return choice as UnitCountChoice?;
        }
    }
}
