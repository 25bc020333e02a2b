/*
 * One placeholder entry in the variables popup, holding the placeholder name and its description.
 * CopyToClipboardCommand copies the name through OpenUrlService and confirms with a snack bar.
 */
using System.Windows.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings.ClosureMessage;

public class PopupVariableItemViewModel : ViewModelBase
{
    private string variableName;

    public string VariableName
    {
        get => variableName;
        set 
        {
            SetProperty(ref variableName, value);
        }
    }

    public PopupVariableItemViewModel(string variableName, string description)
    {
        VariableName = variableName;
        Description = description;
    }
    
    public string Description
    {
        get => description;
        set 
        {
            SetProperty(ref description, value);
        }
    }
    
    private string description;
    public ICommand CopyToClipboardCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Copies the placeholder name itself, not its description.
            await OpenUrlService.CopyAsync(variableName);
            DialogService.ShowSnackBar(Resources_Strings.ClosureMessage_Variables_Copied);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
}
