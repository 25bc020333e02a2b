namespace Lanrobex.App.Services.Environnement;

/// <summary>
/// Interface for the environment service that provides information about the deployment environment.
/// </summary>
public interface IEnvironnementService
{
    /// <summary>
    /// Gets the current deployment environment.
    /// </summary>
    /// <value>
    /// The current deployment environment.
    /// </value>
    Domain.Enum.EnvironmentEnum Environnement { get; }
}
