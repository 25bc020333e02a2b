namespace Lanrobex.Domain.Enum;

/// <summary>
/// Scénario de gestion d'un AppLink : 
/// Set state Ready
/// Si l'applink doit attendre le chargement du compte :
///   En même temps que le login finit, on Set state Executing et on attend x sec que l'AppLink change la valeur.
///   Sinon on affiche un toast disant "échec"
/// Navigate
/// Set state ExecutedHandled ou ExecutedNotHandled selon s'il a été géré ou non dans la page destinataire.     
/// </summary>
public enum AppLinkExecutionStateEnum
{
    /// <summary>
    /// None is 0, the default of an unassigned field, and precedes Ready in the scenario above.
    /// </summary>
    None,
    Ready,
    Executing,
    ExecutedHandled,
    ExecutedNotHandled,
}
