namespace Lanrobex.App.Views.Planning.Detail;

/// <summary>
/// The reservation item template of the compiled _ReservationsGroupView: the name scopes and parent values the compiled
/// view hands it, and the item it loads (built by CreateReservationItemTemplate).
/// </summary>
public partial class _ReservationsGroupView
{
    private sealed class ReservationItemTemplate : Lanrobex.App.Views.Shared.CompiledTemplateScopes
    {
        internal _ReservationsGroupView root;

        /// <summary>
        /// Runs once per item. Each call builds a new template and its content, so no controls are
        /// shared between items.
        /// </summary>
        internal object LoadDataTemplate()
        {
            return CreateReservationItemTemplate().CreateContent();
        }
    }
}
