/*
 * Describes the visibility setting for one column. Id, column name and lock flag are fixed when
 * the object is created, while the label and visibility can be changed. IsVisibleInitial keeps the
 * visibility passed to the constructor, so the list view model can save only the rows whose
 * visibility the user changed.
 */
using Lanrobex.App.ViewModels.Base;
namespace Lanrobex.App.ViewModels.Settings.OrganisationFieldConfiguration;

public class OrganisationFieldConfigurationViewModel : ViewModelBase
{
   public readonly Guid Id;
   public readonly bool IsVisibleInitial;

   #region ColumnName

   public string ColumnName { get; private set; }

   #endregion

   #region IsLocked

   public bool IsLocked { get; private set; }


   #endregion

   #region IsVisible

   public bool isVisible;

   public bool IsVisible
   {
      get { return isVisible; }
      set { SetProperty(ref isVisible, value); }
   }


   #endregion

   #region ColumnLabel

   public string columnLabel;

   public string ColumnLabel
   {
      get { return columnLabel; }
      set { SetProperty(ref columnLabel, value); }
   }


   #endregion

   public OrganisationFieldConfigurationViewModel(Guid id, string columnName, string columnLabel, bool isVisible, bool isLocked)
   {
      Id = id;
      ColumnName = columnName;
      ColumnLabel = columnLabel;
      IsVisibleInitial = isVisible;
      // Both fields start from the same value, so a new row never counts as changed until
      // IsVisible is set.
      IsVisible = isVisible;
      IsLocked = isLocked;
   }
}
