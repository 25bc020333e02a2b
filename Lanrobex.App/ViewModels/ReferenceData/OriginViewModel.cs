/*
 * Wraps a nullable OriginEnum value in a view model that pairs the value with its display label.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.ReferenceData;

public class OriginViewModel :ViewModelBase
{
    public OriginEnum OriginEnum { get; set; }
    public string? Name { get; set; }
    
    public OriginViewModel()
    {
    }

    /// <summary>
    /// No value gives null rather than a default origin; otherwise the label comes from the
    /// GetLabel extension.
    /// </summary>
    public static OriginViewModel? ConvertFrom(OriginEnum? originEnum)
    {
        if(!originEnum.HasValue) return null;
        return new()
        {
            OriginEnum = originEnum.Value,
            Name = originEnum.GetLabel("")
        };
    }
}
