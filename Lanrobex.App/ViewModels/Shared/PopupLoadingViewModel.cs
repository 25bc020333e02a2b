using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// View model of the loading popup (_PopupLoading): a message and an optional image.
/// </summary>
public class PopupLoadingViewModel : ViewModelBase
{
    private string messageTitle;
    private ImageSource imageSource;

    /// <summary>
    /// Both properties notify, so the message and image can change while the popup is shown.
    /// </summary>
    public string MessageTitle
    {
        get => messageTitle;
        set => SetProperty(ref messageTitle, value);
    }

    public ImageSource ImageSource
    {
        get => imageSource;
        set => SetProperty(ref imageSource, value);
    }
}
