/*
 * Routing effect whose platform implementation is resolved through the id passed to the base
 * constructor.
 */
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Effects;

public class EntryLineColorEffect:RoutingEffect
{
    public EntryLineColorEffect() : base("Lanrobex.App.EntryLineColorEffect")
    {
        
    }
}
