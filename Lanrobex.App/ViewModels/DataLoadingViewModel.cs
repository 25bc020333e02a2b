/*
 * Marks the data-loading screen busy and puts the account-retrieval message on the shared loading
 * popup model. Reset clears both flags and the message so the screen can be shown again.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// View model of the DataLoadingPage, shown while the StartupService loads the account and syncs the data.
    /// </summary>
    public class DataLoadingViewModel : ViewModelBase
    {
        private readonly PopupLoadingViewModel loadingViewModel;

        public DataLoadingViewModel(PopupLoadingViewModel loadingViewModel)
        {
            this.loadingViewModel = loadingViewModel;
        }

        public Task InitializeAsync()
        {
            IsBusy = true;
            // The popup model may be absent; both methods then only change the flags.
            if (loadingViewModel != null)
            {
                loadingViewModel.MessageTitle = Resources_Strings.DataLoading_RetrievingAccountData;
            }
            IsInitialized = true;
            return Task.CompletedTask;
        }

        public void Reset()
        {
            IsBusy = false;
            IsInitialized = false;
            if (loadingViewModel != null)
            {
                loadingViewModel.MessageTitle = null;
            }
        }
    }
}
