namespace Lanrobex.App.ViewModels.Base;

/// <summary>
/// Token of the WeakReferenceMessenger messages exchanged between a view model and its views.
/// Each instance is its own token (reference equality), as the messenger requires IEquatable tokens.
/// </summary>
public class MessageToken : IEquatable<MessageToken>
{
    /// <summary>
    /// Distinct instances never compare equal, and Equals(null) is false. The inherited GetHashCode
    /// stays reference based, which agrees with this Equals.
    /// </summary>
    public bool Equals(MessageToken other) => ReferenceEquals(this, other);
}
