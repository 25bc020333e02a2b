/*
 * Holds a list of avatar items and derives read-only values from it for a compact display: the
 * first two items, whether any exist, whether the list is exactly full, and an overflow marker
 * once the count exceeds NumberToShow (default 5).
 */
using Lanrobex.App.ViewModels.Base;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanrobex.App.ViewModels.Shared
{
    public class AvatarGroupViewModel : ViewModelBase
    {
        #region Properties
        public bool ShowPlus => AvatarItems?.Count > NumberToShow;

        /// <summary>
        /// With 8 items and NumberToShow 5 this reads "+4"; a null list gives "+" because the null
        /// count formats as empty.
        /// </summary>
        public string PlusText => $"+{AvatarItems?.Count - NumberToShow + 1}";

        public int NumberToShow { get; set; } = 5;

        public ObservableCollection<AvatarItemViewModel> AvatarItems { get; set; } = new ObservableCollection<AvatarItemViewModel>();

        public AvatarItemViewModel FirstItem => AvatarItems?.FirstOrDefault();

        public AvatarItemViewModel SecondItem => AvatarItems?.ElementAtOrDefault(1);

        public bool HasItem => AvatarItems?.Count > 0;

        public bool HasMaxItem => AvatarItems?.Count == NumberToShow;
        #endregion
    }
}
