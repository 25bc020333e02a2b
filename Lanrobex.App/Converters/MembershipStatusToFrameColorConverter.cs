/*
 * Chooses a frame colour: either a fixed default, which is Transparent unless the constructor is
 * given one, or the disabled background from the app's resources; null and values that are not a
 * status keep the default.
 */
using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Background colour of a membership frame: the default colour, greyed when the membership is no longer ongoing.
/// </summary>
public class MembershipStatusToFrameColorConverter : ConverterBase
{
    private readonly Color defaultColor;

    public MembershipStatusToFrameColorConverter()
        : this(Colors.Transparent)
    {
    }

    public MembershipStatusToFrameColorConverter(Color defaultColor)
    {
        this.defaultColor = defaultColor;
    }

    public Color GetBackgroundColor(MembershipStatusEnum membershipStatus)
    {
        // Only Completed is greyed; Suspended keeps the default even though it is not ongoing.
        return membershipStatus == MembershipStatusEnum.Completed
            ? App.CurrentApp.GetColorFromRessource("DisabledBackgroundColor")
            : defaultColor;
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is MembershipStatusEnum membershipStatus ? GetBackgroundColor(membershipStatus) : defaultColor;
    }
}
