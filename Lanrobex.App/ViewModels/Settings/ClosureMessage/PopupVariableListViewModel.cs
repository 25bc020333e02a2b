/*
 * Supplies the fixed list of placeholders shown in the closure message variables popup, along with
 * a command that closes the popup.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ClosureMessage;

public class PopupVariableListViewModel : ViewModelBase
{
    /// <summary>
    /// Five entries, built once per instance from localized resources: organisation name, phone and
    /// contact email, and the closure start and end dates. Each entry pairs a placeholder with its
    /// description.
    /// </summary>
    public List<PopupVariableItemViewModel> VariableItems { get; } = new List<PopupVariableItemViewModel>
    {
        new (Resources_Strings.ClosureReason_DynamicField_OrganisationName, Resources_Strings.ClosureReason_DynamicField_OrganisationName_Description),
        new (Resources_Strings.ClosureReason_DynamicField_OrganisationPhone, Resources_Strings.ClosureReason_DynamicField_OrganisationPhone_Description),
        new (Resources_Strings.ClosureReason_DynamicField_OrganisationEmailContact, Resources_Strings.ClosureReason_DynamicField_OrganisationEmailContact_Description),
        new (Resources_Strings.ClosureReason_DynamicField_StartDateClosure, Resources_Strings.ClosureReason_DynamicField_StartDateClosure_Description),
        new (Resources_Strings.ClosureReason_DynamicField_EndDateClosure, Resources_Strings.ClosureReason_DynamicField_EndDateClosure_Description),
    };


    public ICommand CloseCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                // Closes all open popups, not only this one.
                await NavigationService.PopAllPopupsAsync(true);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });
}
