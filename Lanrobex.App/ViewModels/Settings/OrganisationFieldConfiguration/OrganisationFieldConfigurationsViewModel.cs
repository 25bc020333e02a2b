/*
 * Edits which columns of one table are visible. InitializeAsync must run first: it stores the
 * table name, loads that table's configuration entities and wraps each one in a row with a
 * localized label, sorted by that label. ApplyCommand saves only the rows whose visibility differs
 * from the loaded value, sets Result to OK and closes the page. CancelCommand closes the page and
 * leaves Result at Cancel. The caller reads Result after the page is closed.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.OrganisationFieldConfiguration;

public class OrganisationFieldConfigurationsViewModel : ViewModelBase
{
   #region TableName

   public string TableName { get; private set; }

   #endregion

   #region OrganisationFieldConfigurations

   private ObservableCollection<OrganisationFieldConfigurationViewModel> organisationFieldConfigurations;
      
   public ObservableCollection<OrganisationFieldConfigurationViewModel> OrganisationFieldConfigurations
   {
      get { return organisationFieldConfigurations; }
      set { SetProperty(ref organisationFieldConfigurations, value); }
   }

   #endregion
      
   #region CancelCommand

   public ICommand CancelCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         await NavigationService.PopAsync(true);
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   #endregion

   #region ApplyCommand

   public ICommand ApplyCommand => new AsyncRelayCommand(async () =>
   {
      try
      {
         // IsBusy is reset in the inner finally even when saving throws. The exception then skips
         // setting Result and closing the page, and goes to the handler, so the page stays open.
         IsBusy = true;

         try
         {
            await SaveChanges();
         }
         finally
         {
            IsBusy = false;
         }

         Result = OKCancelEnum.OK;
         await NavigationService.PopAsync(true);
      }
      catch (Exception exception)
      {
         await ExceptionService.HandleExceptionAsync(exception);
      }
   });

   private async Task SaveChanges()
   {
      List<OrganisationFieldConfigurationEntity> entities = new List<OrganisationFieldConfigurationEntity>();
      
      foreach (OrganisationFieldConfigurationViewModel organisationFieldConfiguration in OrganisationFieldConfigurations)
      {
         // A row toggled and then toggled back matches its initial value and is not saved.
         if (organisationFieldConfiguration.IsVisible != organisationFieldConfiguration.IsVisibleInitial)
         {
            // The stored entity is read again so that only IsVisible and the pending-update flag
            // change on it.
            OrganisationFieldConfigurationEntity entity = await ConfigurationService.FindOrganisationFieldConfigurationAsync(organisationFieldConfiguration.Id);

            // An id with no stored entity is skipped without any message.
            if (entity != null)
            {
               entity.IsVisible = organisationFieldConfiguration.IsVisible;
               entity.HasPendingUpdate = true;

               entities.Add(entity);
            }
         }
      }

      // Called even when nothing changed, in which case the list is empty.
      await ConfigurationService.SaveOrganisationFieldConfigurationsAsync(entities);
   }

   #endregion


   /// <summary>
   /// Starts as Cancel, so any way of leaving the page other than ApplyCommand reports Cancel.
   /// </summary>
   public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;

   public OrganisationFieldConfigurationsViewModel()
   {
   }

   public async Task InitializeAsync(string tableName)
   {
      TableName = tableName;

      List<OrganisationFieldConfigurationEntity> entities = await ConfigurationService.GetAllOrganisationFieldConfigurationsByTableNameAsync(TableName);

      // Sorting uses the final label, which includes the " *" suffix for locked columns.
      OrganisationFieldConfigurations = new ObservableCollection<OrganisationFieldConfigurationViewModel>(entities
         .Select(entity => new OrganisationFieldConfigurationViewModel(entity.Id, entity.ColumnName, GetColumnLabel(entity), entity.IsVisible, entity.IsLocked))
         .OrderBy(o => o.ColumnLabel));
   }

   public static string GetColumnLabel(OrganisationFieldConfigurationEntity entity)
   {
      // For TableName "T" and ColumnName "C" the key is "FieldLabel_T_C". If no resource has that
      // key the label is "C", and a locked column becomes "C *".
      string resourceKey = $"FieldLabel_{entity.TableName}_{entity.ColumnName}";

      string result = Resources_Strings.ResourceManager.GetString(resourceKey) ?? entity.ColumnName;

      if (entity.IsLocked)
      {
         result += " *";
      }

      return result;
   }

}
