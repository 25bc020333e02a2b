namespace Lanrobex.App.Animations.Base;

/// <summary>
/// An animation of a target element, started by Begin (e.g. by the BeginAnimation trigger action); repeated while RepeatForever.
/// </summary>
public abstract class AnimationBase : BindableObject
{
    public VisualElement Target { get; set; }

    public uint Duration { get; set; } = 1000;

    public bool RepeatForever { get; set; }

    public bool IsRunning { get; private set; }

    /// <summary>
    /// Does nothing without a Target or while a run is going, so a second trigger never starts a
    /// parallel loop on the same element.
    /// </summary>
    public async Task Begin()
    {
        if (Target == null || IsRunning)
            return;

        IsRunning = true;
        try
        {
            do
            {
                await BeginAnimation();
            }
            while (RepeatForever && IsRunning);
        }
        finally
        {
            // Reset in finally, so an animation that threw can be begun again.
            IsRunning = false;
        }
    }

    /// <summary>
    /// Only stops the loop; the pass in progress runs to its end first.
    /// </summary>
    public void End()
    {
        IsRunning = false;
    }

    protected abstract Task BeginAnimation();
}
