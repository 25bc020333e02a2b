/*
 * Drives a four-page onboarding carousel. InitializeAsync fills the pages and sets the starting
 * button labels. The two commands move Position one step at a time, or close the modal page when
 * they are at either end. Every change of Position recomputes both labels, so the forward button
 * shows the LetsGo text on the last page and the back button shows Skip on the first. Position is
 * the state shared by the commands, the label updates and the bound view.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.OnBoarding;

public class OnBoardingViewModel : ViewModelBase
{
    private ObservableCollection<OnBoardingItemViewModel> items = new();
    public ObservableCollection<OnBoardingItemViewModel> Items
    {
        get => items;
        set => SetProperty(ref items, value);
    }

    #region NextButtonText

    private string nextButtonText;
    public string NextButtonText
    {
        get => nextButtonText;
        set => SetProperty(ref nextButtonText, value);
    }

    #endregion NextButtonText

    #region PreviousButtonText

    private string previousButtonText;
    public string PreviousButtonText
    {
        get => previousButtonText;
        set => SetProperty(ref previousButtonText, value);
    }

    #endregion PreviousButtonText

    #region Position

    /// <summary>
    /// The labels update only when the value really changes, whether a command or a binding assigns
    /// it.
    /// </summary>
    private int position;
    public int Position
    {
        get => position;
        set
        {
            if (SetProperty(ref position, value))
            {
                UpdateNextButtonText();
                UpdatePreviousButtonText();
            }
        }
    }

    #endregion Position

    public OnBoardingViewModel()
    {
    }

    private void SetNextButtonText(string nextButtonText)
    {
        NextButtonText = nextButtonText;
    }

    private void SetPreviousButtonText(string previousButtonText)
    {
        PreviousButtonText = previousButtonText;
    }

    public async Task InitializeAsync()
    {
        // The labels are set directly here because Position starts at 0 and the setter does not
        // run until its value changes.
        SetPreviousButtonText(Resources_Strings.Generic_Skip);
        SetNextButtonText(Resources_Strings.Generic_Next);

        ObservableCollection<OnBoardingItemViewModel> items = new()
        {
            new OnBoardingItemViewModel(Resources_Strings.OnBoarding_1_Title, string.Format(Resources_Strings.OnBoarding_1_SubTitleFormat, Resources_Strings.ApplicationName), Resources_Strings.OnBoarding_1_Message, ResourceHelper.GetImageSource("onboarding1.jpg")),
            new OnBoardingItemViewModel(Resources_Strings.OnBoarding_2_Title, Resources_Strings.OnBoarding_2_SubTitle, Resources_Strings.OnBoarding_2_Message, ResourceHelper.GetImageSource("onboarding2.jpg")),
            new OnBoardingItemViewModel(Resources_Strings.OnBoarding_3_Title, Resources_Strings.OnBoarding_3_SubTitle, Resources_Strings.OnBoarding_3_Message, ResourceHelper.GetImageSource("onboarding3.jpg")),
            new OnBoardingItemViewModel(Resources_Strings.OnBoarding_4_Title, Resources_Strings.OnBoarding_4_SubTitle, Resources_Strings.OnBoarding_4_Message, ResourceHelper.GetImageSource("onboarding4.jpg")),
        };
        Items = items;
        // Awaits a task that has already completed, so the method finishes synchronously.
        await Task.CompletedTask;
    }

    public ICommand GoToNextCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                // On the last page the forward button closes the onboarding instead of moving past
                // the end; with four items that is Position 3.
                if (LastPositionReached())
                {
                    await ExitOnBoardingAsync();
                    return;
                }

                MoveToPosition(Position + 1);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    public ICommand GoToPreviousCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                // On the first page the back button closes the onboarding as well, matching its
                // Skip label.
                if (FirstPositionReached())
                {
                    await ExitOnBoardingAsync();
                    return;
                }

                MoveToPosition(Position - 1);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    private async Task ExitOnBoardingAsync()
    {
        await NavigationService.PopModalAsync(true);
    }

    private void MoveToPosition(int position)
    {
        Position = position;
    }

    private bool LastPositionReached()
    {
        // Example: four items give Count - 1 = 3, so Position 3 is the last page; with an empty
        // list the check compares against -1 and never matches.
        return Position == Items.Count - 1;
    }

    private bool FirstPositionReached()
    {
        return Position == 0;
    }

    /// <summary>
    /// Called from the Position setter after the new value is stored, so the check sees the page
    /// just reached.
    /// </summary>
    private void UpdateNextButtonText()
    {
        if (LastPositionReached())
        {
            SetNextButtonText(Resources_Strings.Generic_LetsGo);
            return;
        }

        SetNextButtonText(Resources_Strings.Generic_Next);
    }

    private void UpdatePreviousButtonText()
    {
        if (FirstPositionReached())
        {
            SetPreviousButtonText(Resources_Strings.Generic_Skip);
            return;
        }

        SetPreviousButtonText(Resources_Strings.Generic_Previous);
    }
}
