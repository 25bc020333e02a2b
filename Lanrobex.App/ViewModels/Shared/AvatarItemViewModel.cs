using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// An avatar: its image, or its acronym when there is no image.
/// </summary>
public class AvatarItemViewModel : ViewModelBase
{
    public AvatarItemViewModel(ImageSource imageSource, string acronym, bool isEnabled)
    {
        ImageSource = imageSource;
        Acronym = acronym;
        IsEnabled = isEnabled;
    }

    public ImageSource ImageSource { get; }

    public string Acronym { get; }

    public bool IsEnabled { get; }

    /// <summary>
    /// The acronym is shown only when there is no image; any non-null image source hides it.
    /// </summary>
    public bool ShowAcronym => ImageSource == null;
}
