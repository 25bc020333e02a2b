using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared;

/// <summary>
/// A pill shown above a filtered list for one applied filter.
/// </summary>
public class FilterPillViewModel : ViewModelBase
{
}
