/*
 * Drives the four-step import wizard, whose position is held in CurrentStep, and owns the view
 * models for steps 2 to 4. GoToNextCommand validates the current step and prepares the model of
 * the step that follows. It then either moves on or, from step 4, runs the import, sets Result to
 * OK and pops the page. GoToPreviousCommand steps back, or pops from step 1 and leaves Result at
 * Cancel. Step 2 can also advance the wizard through a message it sends after a valid file is
 * picked.
 */
using Lanrobex.App.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.App.Services.Import;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Clients.Import;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class ImportViewModel : ViewModelBase
    {
        public OKCancelEnum Result = OKCancelEnum.Cancel;

        /// <summary>
        /// Set while a next-step run is in progress, so repeated taps, or the step 2 message
        /// arriving during a tap, are dropped. It is volatile because the background task writes
        /// it.
        /// </summary>
        private volatile bool isGoingToNext;

        public int currentStep = 1;
        public int CurrentStep
        {
            get => currentStep;
            set => SetProperty(ref currentStep, value);
        }

        public ImportViewModel()
        {
            Step2FileViewModel = new Step2FileViewModel();
            Step3ColumnsViewModel = new Step3ColumnsViewModel();
            Step4OptionsViewModel = new Step4OptionsViewModel();

            // Step2FileViewModel sends this message with its own MessageToken after a file passes
            // the import check, so choosing a valid file advances to step 3 without a tap.
            WeakReferenceMessenger.Default.Register<Base.MessageKeys.OnImportValidFileChoosen, MessageToken>(this, Step2FileViewModel.MessageToken, (sender, message) =>
            {
                CommandHelper.Execute(GoToNextCommand);
            });
        }

        private async Task<bool> ValidateCurrentStepAsync()
		{
            // Steps 3 and 4 validate asynchronously. Step 2 only checks that a valid file was
            // chosen, and any other step number passes.
            return CurrentStep switch
            {
				1 => true, // Nothing to validate in step 1
				2 => Step2FileViewModel.ValidateAll(),
                3 => await Step3ColumnsViewModel.ValidateAllAsync(),
                4 => await Step4OptionsViewModel.ValidateAllAsync(),
                _ => true,
			};
		}

        public ICommand GoToPreviousCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Going back never validates the step being left.
                if (CurrentStep == 1)
                    await NavigationService.PopAsync();
                else
                    CurrentStep--;
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public ICommand GoToNextCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                if (isGoingToNext)
                    return;
                isGoingToNext = true;

                // The step runs on a background task that is not awaited, so the command returns
                // at once. Failures inside it reach ContinueWith, not the catch below.
                _ = Task.Run(async () =>
                {
                    if (!await ValidateCurrentStepAsync())
                        return;

					// Each branch prepares the model for the step about to be shown. From step 2
					// the chosen file goes to step 3, and from step 3 the file and the current
					// column mapping go to step 4.
					if (CurrentStep == 1)
                        await Step2FileViewModel.InitializeAsync();
                    else if (CurrentStep == 2)
                        await Step3ColumnsViewModel.InitializeAsync(Step2FileViewModel.SelectedFile);
                    else if (CurrentStep == 3)
                    {
                        await Step4OptionsViewModel.InitializeAsync(Step2FileViewModel.SelectedFile, Step3ColumnsViewModel.GetAssociatedColumns());
                        var prepareImportResult = Step4OptionsViewModel.GetPrepareImportResult();
                        // Entries found while preparing the import are shown with Previous and
                        // Next buttons. Any result other than OK returns early, and the wizard
                        // stays on step 3.
                        if (prepareImportResult.ErrorWarnings.Count > 0)
                        {
                            var result = await ErrorWarningListPage.ShowAsync(Resources_Strings.Import_Warning, prepareImportResult.ErrorWarnings, ErrorWarningListViewModel.ButtonsEnum.PreviousNext);
                            if (result != OKCancelEnum.OK)
								return;
						}
                    }

					if (CurrentStep == 4)
                    {
                        await ImportAsync();
                        Result = OKCancelEnum.OK;
                        await NavigationService.PopAsync();
                    }
                    else
                    {
                        // Free before the next step shows, so that a tap on it is taken
                        isGoingToNext = false;
                        CurrentStep++;
                    }
                }).ContinueWith(task =>
                {
                    // Runs after every outcome, including the early returns, so the guard is
                    // released each time.
                    isGoingToNext = false;
                    if (task.IsFaulted)
                        ExceptionService.HandleExceptionAsync(task.Exception);
                });
            }
            catch (Exception err)
            {
                await ExceptionService.HandleExceptionAsync(err);
            }
        });

        public Step2FileViewModel Step2FileViewModel { get; set; }
        public Step3ColumnsViewModel Step3ColumnsViewModel { get; set; }
        public Step4OptionsViewModel Step4OptionsViewModel { get; set; }

		public async Task InitializeAsync()
        {
            IsBusy = true;
            try
            {
                await Task.CompletedTask;
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        private async Task ImportAsync()
        {
            IsBusy = true;

            try
            {
				// The import takes its prepared data and options from step 4. If it throws, the
				// completion dialog is skipped and IsBusy is still cleared. The caller then never
				// reaches the lines that set Result and pop.
				await DialogService.ExecuteWithPopupLoadingAsync(async () => await ImportService.ImportAsync(Step4OptionsViewModel.GetPrepareImportResult(), Step4OptionsViewModel.GetImportOptions()), new PopupLoadingViewModel()
                {
                    MessageTitle = Resources_Strings.Import_LoadingMessage,
                    ImageSource = ResourceHelper.GetImageSource("undraw_server_cluster_jwwq.png")
                });

				await DialogService.ShowModalOkAsync(Resources_Strings.Import_Step4_CompletedTitle, Resources_Strings.Import_Step4_CompletedMessage, null, Resources_Strings.Import_Step4_CompletedButtonText,
                    ResourceHelper.GetImageSource("undraw_team_page_re_cffb_changed.png"), ButtonStyleEnum.Outlined);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
