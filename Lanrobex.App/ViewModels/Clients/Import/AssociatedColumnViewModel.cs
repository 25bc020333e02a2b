/*
 * Pairs one supported import column with the file column the user picks for it. CategoryName reads
 * through SupportedColumn, so that property must be set before anything reads CategoryName.
 */
using Lanrobex.App.Services.Import;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Clients.Import
{
    public class AssociatedColumnViewModel : ViewModelBase
    {
        public string CategoryName => this.SupportedColumn.CategoryName;

        public SupportedColumn SupportedColumn
        {
            get;
            set;
        }

        private FileColumn selectedFileColumn;
        public FileColumn SelectedFileColumn
        {
            get => selectedFileColumn;
            set
            {
                SetProperty(ref selectedFileColumn, value);
            }
        }
    }
}
