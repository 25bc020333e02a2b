/*
 * Drives a popup with two pages. CurrentPage holds either PresentationPage or TutorialPage, and
 * InitializeAsync picks the starting one and loads the embedded TutorialViewModel.
 * GoToTutorialCommand moves from the presentation to the checklist, and CloseCommand pops the
 * popup. Errors raised while loading or closing are passed to ExceptionService.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Tutorial
{
    /// <summary>
    /// View model of the PopupTutorialPage: an optional presentation page (1), then the tutorial checklist (2).
    /// </summary>
    public class PopupTutorialPageViewModel : ViewModelBase
    {
        public const int PresentationPage = 1;
        public const int TutorialPage = 2;

        /// <summary>
        /// Starts on the checklist, so the presentation page comes first only after
        /// InitializeAsync(true).
        /// </summary>
        private int currentPage = TutorialPage;

        public int CurrentPage
        {
            get => currentPage;
            set => SetProperty(ref currentPage, value);
        }

        public TutorialViewModel TutorialViewModel { get; } = new TutorialViewModel();

        public string Tutorial_Description => string.Format(Resources_Strings.Tutorial_DescriptionFormat, Resources_Strings.ApplicationName);

        public async Task InitializeAsync(bool showPresentation)
        {
            IsBusy = true;
            try
            {
                // The page is set before the await, so the chosen page stays in place even if the
                // tutorial load throws; IsInitialized is still set in finally.
                CurrentPage = showPresentation ? PresentationPage : TutorialPage;
                await TutorialViewModel.InitializeAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
            finally
            {
                IsBusy = false;
                IsInitialized = true;
            }
        }

        public ICommand GoToTutorialCommand => new RelayCommand(() => CurrentPage = TutorialPage);

        public ICommand CloseCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                await NavigationService.PopPopupAsync();
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
    }
}
