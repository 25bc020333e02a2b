/*
 * Pairs a SubPeriodicityMonthEnum value with its display text; the constructor adds no logic and
 * forwards both to TextItemViewModel.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels
{
    public class SubPeriodicityMonthTextViewModel : TextItemViewModel<SubPeriodicityMonthEnum>
    {
        public SubPeriodicityMonthTextViewModel(SubPeriodicityMonthEnum value, string text)
            : base(value, text)
        {
        }
    }
}
