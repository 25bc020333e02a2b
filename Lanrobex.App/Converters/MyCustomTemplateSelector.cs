namespace Lanrobex.App.Converters;

/// <summary>
/// Chooses the template of a filter item: the legend template for a text, else the data template.
/// </summary>
public class MyCustomTemplateSelector : DataTemplateSelector
{
    public DataTemplate DynamicAnalysisTemplate { get; set; }

    public DataTemplate FireInstantServiceTemplate { get; set; }

    public DataTemplate ResultTemplate { get; set; }

    public DataTemplate TemplateLegend { get; set; }

    public DataTemplate TestTemplate { get; set; }

    /// <summary>
    /// Only string items get TemplateLegend. Every other item, including null, gets ResultTemplate.
    /// </summary>
    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        return item is string ? TemplateLegend : ResultTemplate;
    }
}
