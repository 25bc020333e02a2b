using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels
{
    /// <summary>
    /// View model of the StartupLoadingPage, the first page shown: starts the application (database, app links,
    /// then navigation to the login or to the data loading).
    /// </summary>
    public class StartupLoadingViewModel : ViewModelBase
    {
        public StartupLoadingViewModel()
        {
            // A constructor cannot await, so startup is queued on the main thread and runs after
            // construction. Its failures are handled inside StartAsync, not here.
            MainThread.BeginInvokeOnMainThread(async () => await StartAsync());
        }

        private async Task StartAsync()
        {
            IsBusy = true;
            try
            {
                await StartupService.OnApplicationStartAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                IsBusy = false;
                // Set even when startup failed, so the page leaves its loading state either way.
                IsInitialized = true;
            }
        }
    }
}
