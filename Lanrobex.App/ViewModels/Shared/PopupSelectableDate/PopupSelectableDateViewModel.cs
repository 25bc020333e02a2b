/*
 * Lets the user pick one of several labelled, possibly editable dates in a popup. The selection is
 * tracked by id, starting from the item passed in. OkCommand resolves that id back to an item, and
 * SelectedItem changes only when OK succeeds. Result stays Cancel unless OK closes the popup.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Shared.PopupSelectableDate;

/// <summary>
/// View model of _PopupSelectableDate: chooses one of <see cref="Items"/>.
/// </summary>
public class PopupSelectableDateViewModel : ViewModelBase
{
    private string selectedItemId;

    public PopupSelectableDateViewModel(string title, List<SelectableDateViewModel> items, SelectableDateViewModel selectedItem)
    {
        Title = title;
        Items = items;
        SelectedItem = selectedItem;
        // A null initial item leaves no id selected, so OK does nothing until the user picks one.
        selectedItemId = selectedItem?.Id;
    }

    public string Title { get; }

    public List<SelectableDateViewModel> Items { get; }

    public string SelectedItemId
    {
        get => selectedItemId;
        set => SetProperty(ref selectedItemId, value);
    }

    public SelectableDateViewModel SelectedItem { get; private set; }

    public OKCancelEnum Result { get; private set; } = OKCancelEnum.Cancel;

    public ICommand OkCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            var selectedItem = Items.FirstOrDefault(item => item.Id == SelectedItemId);
            // OK leaves the popup open when no item matches the id, or when the chosen item's date
            // was cleared, so for an editable item the user must enter a date first.
            if (selectedItem == null || selectedItem.ValidatableDate.Value == null)
            {
                return;
            }

            SelectedItem = selectedItem;
            Result = OKCancelEnum.OK;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    public ICommand CancelCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            Result = OKCancelEnum.Cancel;
            await NavigationService.PopPopupAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });
}
