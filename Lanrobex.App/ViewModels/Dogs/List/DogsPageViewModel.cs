/*
 * Page-level view model for the dog list. It owns one DogsViewModel, created in the constructor,
 * and hands list work to it: loading, refresh, select-all, clearing the selection and applying the
 * detail page's result. Each command wraps its steps in try/catch and passes failures to
 * ExceptionService. Tapping an item opens DogPage for its id, waits for a ContentActionEnum result
 * and gives it back to DogsViewModel; a long press switches to multiple selection. Archiving
 * disables the enabled dogs in the selection after confirmation, then clears the selection and
 * reloads through InitializeAsync.
 */
using System.Windows.Input;
using Lanrobex.App.Views.Dogs.Detail;
using Lanrobex.App.ViewModels.Dogs.Detail;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Resources;
using Microsoft.Maui.Controls;
using Lanrobex.App.ViewModels.Dogs.List;


namespace Lanrobex.App.ViewModels.Dogs.List
{
    public class DogsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor; every command reads it, so it must not be replaced with
        /// null.
        /// </summary>
        public DogsViewModel DogsViewModel
        {
            get => dogsViewModel;
            set => SetProperty(ref dogsViewModel, value);
        }
        private DogsViewModel dogsViewModel;

        /// <summary>
        /// Archive and select-all close this first, so the secondary toolbar popup is dismissed
        /// once one of its entries runs.
        /// </summary>
        public bool IsSecondaryToolbarPopupOpen
        {
            get => isSecondaryToolbarPopupOpen;
            set => SetProperty(ref isSecondaryToolbarPopupOpen, value);
        }
        private bool isSecondaryToolbarPopupOpen;

        public bool IsRefreshing
        {
            get => isRefreshing;
            set => SetProperty(ref isRefreshing, value);
        }
        private bool isRefreshing;

        //  REFRESH  
        public ICommand RefreshCommand => new AsyncRelayCommand(async () =>
        {
            // Every command property here uses =>, so each read of the property builds a new
            // AsyncRelayCommand.
            try
            {
                IsRefreshing = true;
                IsRefreshing = false;

                await DogsViewModel.ExecuteRefreshCommandAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        },
        () =>
        {
            // Refresh can run only while the list is not in selection mode. The predicate reads
            // DogsViewModel each time it is checked.
            return DogsViewModel.SelectionMode == SelectionMode.None;
        });


        //  ITEM  
        public ICommand DogLongPressCommand => new AsyncRelayCommand<DogItemViewModel>(
            (DogItemViewModel dogItemViewModel) =>
            {
                // The mode is switched before the pressed item is selected, and the IsSelected
                // setter then sends DogItemSelectedChanged for that item.
                DogsViewModel.SelectionMode = SelectionMode.Multiple;
                dogItemViewModel.IsSelected = true;

                return Task.CompletedTask;
            });

        //  SELECTION  
        public ICommand SelectedDogsChangedCommand => new AsyncRelayCommand<IList<DogItemViewModel>>(
            async (IList<DogItemViewModel> selectedDogs) =>
            {
                try
                {
                    // Only an empty selection triggers anything, and it runs DogsViewModel's
                    // clear-selection command. Any non-empty change is left to DogsViewModel.
                    if (!selectedDogs.Any())
                    {
                        CommandHelper.Execute(DogsViewModel.ClearSelectionCommand);
                    }
                }
                catch (Exception ex)
                {
                    await ExceptionService.HandleExceptionAsync(ex);
                }
            });

        public ICommand DogClickedCommand => new AsyncRelayCommand<DogItemViewModel>(async (DogItemViewModel dogItemViewModel) =>
        {
            try
            {
                if (dogItemViewModel is null)
                {
                    return;
                }

                // A locked dog never opens the detail page; the premium dialog is shown instead.
                if (dogItemViewModel.IsLocked)
                {
                    await PremiumService.ShowDialogLockedDogFeature();
                    return;
                }

                DogPage dogPage = new DogPage(dogItemViewModel.Id);
                // Waits until the detail page returns its ContentActionEnum. The same row view
                // model is passed on so DogsViewModel can apply that action to the row.
                ContentActionEnum contentAction = await NavigationService.PushWithResultAsync<ContentActionEnum>(dogPage, true);
                await DogsViewModel.ApplyContentActionResultAsync(contentAction, dogItemViewModel);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }

        });

        //  SELECTION MENU  
        public ICommand ClearSelectionCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                CommandHelper.Execute(DogsViewModel.ClearSelectionCommand);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public ICommand ArchiveSelectionCommand => new AsyncRelayCommand(async () =>
        {
            // Set before the try block so the finally block clears it on every exit, including the
            // early returns below.
            IsBusy = true;
            try
            {
                IsSecondaryToolbarPopupOpen = false;

                var selectedDogsItems = DogsViewModel.SelectedDogs;
                // Only enabled dogs are sent to the update. Example: with 3 selected and 1 already
                // disabled, the title uses the count 3 but the update receives 2 ids.
                var dogsEnabled = selectedDogsItems.Where(dog => dog.IsEnabled).ToList();
                if (!dogsEnabled.Any())
                {
                    // Shown when every selected dog is already disabled; nothing is updated.
                    await DialogService.ShowModalOkAsync(Resources_Strings.Dogs_NoDogsToDisableTitle, Resources_Strings.Dogs_NoDogsToDisableMessage, imageSource: ResourceHelper.GetImageSource("undraw_notify_re_65on.png"), okStyleEnum: ButtonStyleEnum.Normal);
                    return;
                }

                // The plural title and message are chosen when more than one dog is selected in
                // total. The singular strings are used for exactly one.
                if (await DialogService.ShowModalOkCancelAsync(
                        selectedDogsItems.Count > 1 ? string.Format(Resources_Strings.Dogs_ConfirmDisableTitleFormat, selectedDogsItems.Count) : Resources_Strings.Dog_ConfirmDisableTitle,
                        selectedDogsItems.Count > 1 ? Resources_Strings.Dogs_ConfirmDisableMessage : Resources_Strings.Dog_ConfirmDisableMessage,
                        okText: Resources_Strings.Generic_Archive,
                        cancelText: Resources_Strings.Generic_Cancel,
                        imageSource: ResourceHelper.GetImageSource("archive.png"), okStyleEnum: ButtonStyleEnum.Normal) == OKCancelEnum.OK)
                {
                    // Passes false to disable these dogs. If it reports failure, a snackbar is
                    // shown and the method returns, so the selection stays and the list is not
                    // reloaded.
                    var isSuccessfull = await DogService.UpdateIsEnabledAsync(dogsEnabled.Select(dogItem => dogItem.Id), false);
                    if (!isSuccessfull)
                    {
                        DialogService.ShowSnackBar(Resources_Strings.Error_CannotUpdateIsEnabled);
                        return;
                    }

                    // The selection is cleared before the reload, so the rebuilt list starts with
                    // nothing selected.
                    CommandHelper.Execute(DogsViewModel.ClearSelectionCommand);
                    await InitializeAsync();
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

        public ICommand SelectAllCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                IsSecondaryToolbarPopupOpen = false;
                CommandHelper.Execute(DogsViewModel.SelectAllCommand);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        public DogsPageViewModel()
        {
            this.DogsViewModel = new DogsViewModel();
        }

        /// <summary>
        /// Sets IsBusy around DogsViewModel's load. Exceptions are not caught here and reach the
        /// caller, yet the finally block still clears IsBusy and marks IsInitialized even after a
        /// failed load.
        /// </summary>
        public async Task InitializeAsync()
        {
            IsBusy = true;
            try
            {
                await DogsViewModel.InitializeAsync();
            }
            finally 
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }
    }
}
