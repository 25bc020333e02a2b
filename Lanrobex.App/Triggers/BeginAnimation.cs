using Lanrobex.App.Animations.Base;

namespace Lanrobex.App.Triggers;

/// <summary>
/// Will start given animation on TriggerAction.
/// </summary>
public class BeginAnimation : TriggerAction<VisualElement>
{
    public AnimationBase? Animation { get; set; }

    /// <summary>
    /// The trigger does not wait for the animation to finish, and nothing happens while Animation
    /// is null.
    /// </summary>
    protected async override void Invoke(VisualElement sender)
    {
        if (Animation != null)
        {
            await Animation.Begin();
        }
    }
}
