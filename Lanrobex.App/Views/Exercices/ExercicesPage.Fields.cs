namespace Lanrobex.App.Views.Exercices;

/// <summary>
/// The named root of the compiled ExercicesPage (x:Name="exercicesPage").
/// </summary>
public partial class ExercicesPage
{
    /// <summary>
    /// Set to this in InitializeComponent, and used as the binding source for ClickedCommand.
    /// </summary>
    private ExercicesPage exercicesPage;
}
