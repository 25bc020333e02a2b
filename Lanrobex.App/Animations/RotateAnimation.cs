using Lanrobex.App.Animations.Base;

namespace Lanrobex.App.Animations;

/// <summary>
/// A rotation animation of an element: Rotation degrees in Duration milliseconds, repeated forever when RepeatForever.
/// </summary>
public class RotateAnimation : AnimationBase
{
    public double Rotation { get; set; } = 360;

    protected override async Task BeginAnimation()
    {
        // Reset to 0 on each pass, so RotateTo turns by Rotation again instead of staying at the
        // angle already reached.
        Target.Rotation = 0;
        await Target.RotateTo(Rotation, Duration);
    }
}
