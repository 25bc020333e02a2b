namespace Lanrobex.App.Animations;

/// <summary>
/// A rotation animation of an image: Rotation degrees in Duration milliseconds, repeated forever when RepeatForever.
/// </summary>
public class RotateAnimation
{
    public double Rotation { get; set; } = 360;

    public uint Duration { get; set; } = 1000;

    public bool RepeatForever { get; set; }
}
