namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// An avatar with an id and a text beside it (e.g. a dog and its name).
/// </summary>
public class AvatarItemWithTextViewModel : AvatarItemViewModel
{
    private string text;

    public AvatarItemWithTextViewModel(Guid id, ImageSource imageSource, string title, string text, bool isSelected = true, bool isLocked = false)
        : base(imageSource, title, isSelected)
    {
        Id = id;
        this.text = text;
        IsLocked = isLocked;
    }

    public Guid Id { get; }

    public string Text
    {
        get => text;
        // Only Text can change after construction and notify the view.
        set => SetProperty(ref text, value);
    }

    public bool IsLocked { get; }
}
