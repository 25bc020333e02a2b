using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Helpers;

/// <summary>
/// Access to the app's packaged resources (images, raw files) and to the global styles.
/// </summary>
public static class ResourceHelper
{
    public const string ArchiveIcon = "archive.png";
    public const string ArchiveUndoIcon = "archive_undo.png";
    public const string DeleteIcon = "delete.png";

    // Scale of the device screen, given by the platform head at start-up
    public static double Density { get; private set; } = 1;

    public static ImageSource NoLogoOrganisationImageSource => GetImageSource("no_logo_organisation.png");

    public static ImageSource LogoImageSource => GetImageSource("logo.png");

    public static ImageSource AvatarImageSource => GetClientImageSource();

    // First day of the week of the current culture (Generic_FirstDayOfWeekAsInt, 0 = Sunday)
    public static DayOfWeek FirstDayOfWeek => int.TryParse(Resources_Strings.Generic_FirstDayOfWeekAsInt, out int firstDayOfWeek)
        ? (DayOfWeek)firstDayOfWeek
        : DayOfWeek.Monday;

    public static void Init(double density)
    {
        // Density stays 1 until this runs.
        Density = density;
    }

    public static ImageSource GetImageSource(string fileName)
    {
        return ImageSource.FromFile(fileName);
    }

    public static ImageSource GetClientImageSource()
    {
        return GetImageSource("client.png");
    }

    /// <summary>
    /// Reads a raw resource of the app package (Resources/Raw) as text.
    /// </summary>
    public static string ReadResource(string fileName)
    {
        using Stream stream = FileSystem.OpenAppPackageFileAsync(fileName).GetAwaiter().GetResult();
        // The package file was opened by blocking the calling thread. A failure throws its own
        // exception, not an AggregateException.
        using var reader = new StreamReader(stream);
        return reader.ReadToEnd();
    }

    /// <summary>
    /// Global button style (App resources) matching a <see cref="ButtonStyleEnum"/>.
    /// </summary>
    public static Style GetButtonStyle(ButtonStyleEnum buttonStyle)
    {
        // Outlined and Secondary share the outline style. Every other value gets the default
        // button style.
        string key = buttonStyle switch
        {
            ButtonStyleEnum.Delete => "ButtonDanger",
            ButtonStyleEnum.Outlined or ButtonStyleEnum.Secondary => "ButtonOutline",
            _ => "ButtonStyle",
        };

        // Null when no application is running, when the key is missing, or when the resource is
        // not a Style.
        return Microsoft.Maui.Controls.Application.Current?.Resources.TryGetValue(key, out object style) == true
            ? style as Style
            : null;
    }
}
