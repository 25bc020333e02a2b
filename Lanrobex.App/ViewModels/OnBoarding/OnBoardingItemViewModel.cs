/*
 * A view model for one onboarding page. The constructor sets the title, subtitle, message and
 * image. Their setters are private, so only this class can change them, and it never raises change
 * notifications for them.
 */
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.OnBoarding;

public class OnBoardingItemViewModel : ViewModelBase
{
    #region Constructor

    public OnBoardingItemViewModel(string title, string subTitle, string message, ImageSource imageSource)
    {
        Title = title;
        SubTitle = subTitle;
        Message = message;
        ImageSource = imageSource;
    }
    
    #endregion
    
    #region Properties
    
    public string Title { get; private set; }

    public string SubTitle { get; private set; }
    
    public string Message { get; private set; }
    
    public ImageSource ImageSource { get; private set; }
    
    #endregion
}
